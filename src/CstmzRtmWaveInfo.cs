/*
 * Saves and loads the customizable-logic trace signal list as an XML file in the application
 * directory. CstmzRtmWaveInfo writes a root element with three header values and two lists, and
 * each item writes its base fields before its own. On load, CstmzXmlLoopReader walks an element's
 * direct children and hands each to a delegate or an item's ReadXmlElement, whose switch passes
 * unknown names to the base class. Digital signals sit one level deeper, inside digital blocks.
 * Sort orders analog items and blocks by step number, then the signals inside each block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

/// <summary>
/// XML の子要素を 1 つずつ読み、要素毎に読み込みメソッドを呼ぶ
/// </summary>
public static class CstmzXmlLoopReader
{
    /// <summary>
    /// Called with the reader on a child's start tag; it may consume that element or leave the
    /// reader where it is.
    /// </summary>
    public delegate void ReadMethodDelegate(XmlReader xmlReader);

    /// <summary>
    /// 現在の要素の子要素それぞれについて readMethod を呼ぶ。readMethod が読み進めなかった要素は読み飛ばす。
    /// </summary>
    public static void ReadXmlElement(XmlReader xmlReader, ReadMethodDelegate readMethod)
    {
        // An empty element such as <AnalogList/> has no children, so one Read moves past it.
        if (xmlReader.IsEmptyElement)
        {
            xmlReader.Read();
            return;
        }
        // Depth of the parent: its children are at depth + 1, and its end tag is back at this
        // depth.
        int depth = xmlReader.Depth;
        xmlReader.Read();
        while (!xmlReader.EOF)
        {
            // The parent's end tag is consumed so that the caller continues with the parent's next
            // sibling.
            if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Depth == depth)
            {
                xmlReader.Read();
                return;
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Depth == depth + 1)
            {
                // The check below compares only node type, name and depth before and after the
                // call.
                XmlNodeType t = xmlReader.NodeType;
                string n0 = xmlReader.Name;
                int d0 = xmlReader.Depth;
                readMethod(xmlReader);
                // 読み進められなかった要素は読み飛ばす
                if (xmlReader.NodeType == t && xmlReader.Name == n0 && xmlReader.Depth == d0 && t == XmlNodeType.Element)
                {
                    // Skip passes the whole element with its subtree; without it, a handler that
                    // ignores a name, such as Load's switch for an unknown child, would be handed
                    // the same element forever.
                    xmlReader.Skip();
                }
                continue;
            }
            // Nodes that are not direct child elements are stepped over one at a time.
            xmlReader.Read();
        }
    }
}

/// <summary>
/// カスタマイズロジックから取り込むアナログのトレース信号
/// </summary>
public class CstmzRtmWaveAnalog : CstmzRtmWaveItem, IComparable<CstmzRtmWaveAnalog>
{
    /// <summary>
    /// Strings default to empty and BitMask to all 16 bits set; the other numbers start at 0.
    /// </summary>
    public string FncKind { get; set; } = string.Empty;
    public string FncNo { get; set; } = string.Empty;
    public ushort DataFormat { get; set; }
    public short Sign { get; set; }
    public float MinTrgVal { get; set; }
    public float MaxTrgVal { get; set; }
    public int Sampling { get; set; }
    public string ConversionFormula { get; set; } = string.Empty;
    public ushort BitMask { get; set; } = 0xFFFF;
    public sbyte BitShift { get; set; }
    public ushort TrgOrValue { get; set; }

    protected override string XmlTag { get { return "Analog"; } }

    /// <summary>
    /// Parses the stored text: "12" gives 12, while "300", "" or text with letters give 0.
    /// </summary>
    public byte GetByteFncNo()
    {
        byte b;
        return byte.TryParse(FncNo, out b) ? b : (byte)0;
    }

    /// <summary>
    /// Ordering is by step number, through the base class's CompareStepNo.
    /// </summary>
    public int CompareTo(CstmzRtmWaveAnalog other) { return CompareStepNo(other); }

    protected override void WriteXmlElement(XmlWriter w)
    {
        // Base fields are written first, then this class's fields as child elements.
        base.WriteXmlElement(w);
        w.WriteElementString("FncKind", FncKind);
        w.WriteElementString("FncNo", FncNo);
        w.WriteElementString("DataFormat", DataFormat.ToString());
        w.WriteElementString("Sign", Sign.ToString());
        // Floats use the invariant culture on both write and read, so 1.5 is always stored with a
        // dot.
        w.WriteElementString("MinTrgVal", MinTrgVal.ToString(System.Globalization.CultureInfo.InvariantCulture));
        w.WriteElementString("MaxTrgVal", MaxTrgVal.ToString(System.Globalization.CultureInfo.InvariantCulture));
        w.WriteElementString("Sampling", Sampling.ToString());
        // A null formula is written as an empty element.
        w.WriteElementString("ConversionFormula", ConversionFormula ?? "");
        w.WriteElementString("BitMask", BitMask.ToString());
        w.WriteElementString("BitShift", BitShift.ToString());
        w.WriteElementString("TrgOrValue", TrgOrValue.ToString());
    }

    protected override void ReadXmlElement(XmlReader r)
    {
        var inv = System.Globalization.CultureInfo.InvariantCulture;
        // Called once for each child element, chosen by name; each case consumes its element with
        // ReadElementString, which leaves the reader on the next node.
        switch (r.Name)
        {
            case "FncKind": FncKind = r.ReadElementString(); break;
            case "FncNo": FncNo = r.ReadElementString(); break;
            // A value that does not parse leaves 0, because TryParse sets its output to 0 on
            // failure.
            case "DataFormat": { ushort v; ushort.TryParse(r.ReadElementString(), out v); DataFormat = v; } break;
            case "Sign": { short v; short.TryParse(r.ReadElementString(), out v); Sign = v; } break;
            case "MinTrgVal": { float v; float.TryParse(r.ReadElementString(), System.Globalization.NumberStyles.Float, inv, out v); MinTrgVal = v; } break;
            case "MaxTrgVal": { float v; float.TryParse(r.ReadElementString(), System.Globalization.NumberStyles.Float, inv, out v); MaxTrgVal = v; } break;
            case "Sampling": { int v; int.TryParse(r.ReadElementString(), out v); Sampling = v; } break;
            case "ConversionFormula": ConversionFormula = r.ReadElementString(); break;
            // Unlike the other numbers, a BitMask that does not parse falls back to 0xFFFF,
            // matching its default.
            case "BitMask": { ushort v; BitMask = ushort.TryParse(r.ReadElementString(), out v) ? v : (ushort)0xFFFF; } break;
            case "BitShift": { sbyte v; sbyte.TryParse(r.ReadElementString(), out v); BitShift = v; } break;
            case "TrgOrValue": { ushort v; ushort.TryParse(r.ReadElementString(), out v); TrgOrValue = v; } break;
            // Names not listed here go to the base class's reader.
            default: base.ReadXmlElement(r); break;
        }
    }
}

/// <summary>
/// カスタマイズロジックから取り込むディジタルのトレース信号
/// </summary>
public class CstmzRtmWaveDigital : CstmzRtmWaveItem, IComparable<CstmzRtmWaveDigital>
{
    public string FncKind { get; set; } = string.Empty;
    public string FncNo { get; set; } = string.Empty;
    public byte FileNo { get; set; }
    public byte BitPosi { get; set; }

    /// <summary>
    /// Element name for each digital signal, and the name the block's reader looks for.
    /// </summary>
    protected override string XmlTag { get { return "Digital"; } }

    public byte GetByteFncNo()
    {
        byte b;
        return byte.TryParse(FncNo, out b) ? b : (byte)0;
    }

    public int CompareTo(CstmzRtmWaveDigital other) { return CompareStepNo(other); }

    protected override void WriteXmlElement(XmlWriter w)
    {
        base.WriteXmlElement(w);
        w.WriteElementString("FncKind", FncKind);
        w.WriteElementString("FncNo", FncNo);
        w.WriteElementString("FileNo", FileNo.ToString());
        w.WriteElementString("BitPosi", BitPosi.ToString());
    }

    protected override void ReadXmlElement(XmlReader r)
    {
        switch (r.Name)
        {
            case "FncKind": FncKind = r.ReadElementString(); break;
            case "FncNo": FncNo = r.ReadElementString(); break;
            case "FileNo": { byte v; byte.TryParse(r.ReadElementString(), out v); FileNo = v; } break;
            case "BitPosi": { byte v; byte.TryParse(r.ReadElementString(), out v); BitPosi = v; } break;
            default: base.ReadXmlElement(r); break;
        }
    }
}

/// <summary>
/// ディジタル信号のブロック
/// </summary>
public class CstmzRtmWaveDigitalBlock : CstmzRtmWaveItem, IComparable<CstmzRtmWaveDigitalBlock>
{
    /// <summary>
    /// Signals of this block, written inside a DigitalList element after the base fields.
    /// </summary>
    private readonly List<CstmzRtmWaveDigital> m_list = new List<CstmzRtmWaveDigital>();

    public List<CstmzRtmWaveDigital> DigitalList { get { return m_list; } }

    protected override string XmlTag { get { return "DigitalBlock"; } }

    public int CompareTo(CstmzRtmWaveDigitalBlock other) { return CompareStepNo(other); }

    /// <summary>
    /// Orders the signals by step number through CompareTo.
    /// </summary>
    public void Sort() { m_list.Sort(); }

    protected override void WriteXmlElement(XmlWriter w)
    {
        base.WriteXmlElement(w);
        w.WriteStartElement("DigitalList");
        foreach (CstmzRtmWaveDigital d in m_list)
        {
            d.WriteXml(w);
        }
        w.WriteEndElement();
    }

    protected override void ReadXmlElement(XmlReader r)
    {
        if (r.Name == "DigitalList")
        {
            // Each Digital child becomes a new signal appended to the list. The list is not
            // cleared first, so reading into a block that already has signals adds to them.
            CstmzXmlLoopReader.ReadXmlElement(r, delegate (XmlReader x)
            {
                if (x.Name == "Digital")
                {
                    CstmzRtmWaveDigital d = new CstmzRtmWaveDigital();
                    d.ReadXml(x);
                    m_list.Add(d);
                }
            });
            // The loop reader has already consumed the DigitalList end tag, so the base reader
            // must not see this element.
            return;
        }
        base.ReadXmlElement(r);
    }
}

/// <summary>
/// カスタマイズロジックのトレース対象(リアルタイムトレースの信号一覧に取り込む)。
/// アプリケーションのフォルダの XML ファイルに保存する。
/// </summary>
public class CstmzRtmWaveInfo
{
    public const string FILE_NAME = "CstmzRtmWaveInfo.xml";
    private const string XML_ROOT = "CstmzRtmWaveInfo";

    private readonly List<CstmzRtmWaveAnalog> m_analogList = new List<CstmzRtmWaveAnalog>();
    private readonly List<CstmzRtmWaveDigitalBlock> m_digitalBlockList = new List<CstmzRtmWaveDigitalBlock>();

    public byte Kisyu { get; set; }
    public byte Generation { get; set; }
    public string ProjectName { get; set; } = string.Empty;
    public List<CstmzRtmWaveAnalog> AnalogList { get { return m_analogList; } }
    public List<CstmzRtmWaveDigitalBlock> DigitalBlockList { get { return m_digitalBlockList; } }

    /// <summary>
    /// The file is always in the directory returned by Utility.GetApplicationDirectoryPath.
    /// </summary>
    public static string GetFilePath()
    {
        return Path.Combine(Utility.GetApplicationDirectoryPath(), FILE_NAME);
    }

    /// <summary>
    /// Analog items and blocks are ordered by step number first, then the signals within each
    /// block.
    /// </summary>
    public void Sort()
    {
        m_analogList.Sort();
        m_digitalBlockList.Sort();
        foreach (CstmzRtmWaveDigitalBlock b in m_digitalBlockList)
        {
            b.Sort();
        }
    }

    public bool Save()
    {
        try
        {
            // Indented UTF-8 without a byte order mark; XmlWriter.Create replaces any existing
            // file.
            XmlWriterSettings s = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter w = XmlWriter.Create(GetFilePath(), s))
            {
                w.WriteStartDocument();
                w.WriteStartElement(XML_ROOT);
                // Element order here matches the names Load's switch expects, though Load accepts
                // them in any order.
                w.WriteElementString("Kisyu", Kisyu.ToString());
                w.WriteElementString("Generation", Generation.ToString());
                w.WriteElementString("ProjectName", ProjectName ?? "");
                w.WriteStartElement("AnalogList");
                foreach (CstmzRtmWaveAnalog a in m_analogList)
                {
                    a.WriteXml(w);
                }
                w.WriteEndElement();
                w.WriteStartElement("DigitalBlockList");
                foreach (CstmzRtmWaveDigitalBlock b in m_digitalBlockList)
                {
                    b.WriteXml(w);
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndDocument();
            }
            return true;
        }
        catch (Exception)
        {
            // Any exception, from creating the file to writing an item, turns into false.
            return false;
        }
    }

    public bool Load()
    {
        // Lists are emptied before anything can fail. After a false return they hold nothing, or
        // only the items read before the error, while Kisyu, Generation and ProjectName keep their
        // earlier values unless already replaced.
        m_analogList.Clear();
        m_digitalBlockList.Clear();
        try
        {
            string path = GetFilePath();
            if (!File.Exists(path))
            {
                return false;
            }
            using (XmlReader r = XmlReader.Create(path, new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true }))
            {
                // MoveToContent skips the declaration to reach the root; a different root name
                // gives false with empty lists.
                r.MoveToContent();
                if (r.Name != XML_ROOT)
                {
                    return false;
                }
                CstmzXmlLoopReader.ReadXmlElement(r, delegate (XmlReader x)
                {
                    // Children with other names are skipped by the loop reader; a header value
                    // that does not parse becomes 0.
                    switch (x.Name)
                    {
                        case "Kisyu": { byte v; byte.TryParse(x.ReadElementString(), out v); Kisyu = v; } break;
                        case "Generation": { byte v; byte.TryParse(x.ReadElementString(), out v); Generation = v; } break;
                        case "ProjectName": ProjectName = x.ReadElementString(); break;
                        case "AnalogList":
                            CstmzXmlLoopReader.ReadXmlElement(x, delegate (XmlReader y)
                            {
                                // Each Analog child becomes a new item that reads itself; other
                                // names are ignored.
                                if (y.Name == "Analog") { CstmzRtmWaveAnalog a = new CstmzRtmWaveAnalog(); a.ReadXml(y); m_analogList.Add(a); }
                            });
                            break;
                        case "DigitalBlockList":
                            CstmzXmlLoopReader.ReadXmlElement(x, delegate (XmlReader y)
                            {
                                if (y.Name == "DigitalBlock") { CstmzRtmWaveDigitalBlock b = new CstmzRtmWaveDigitalBlock(); b.ReadXml(y); m_digitalBlockList.Add(b); }
                            });
                            break;
                    }
                });
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
