/*
 * Loads a catalogue of input or output signals from an XML file into named groups of items and
 * answers lookups over them. ReadFromXml builds a group for each Group element under the root.
 * Each group builds its items from Item elements and hands the catalogue's file type down to every
 * item. CreateDictionary2 and FindItem only search the group list left by the last read, so
 * ReadFromXml must run first. The two subclasses at the end only fix the file type.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// A signal catalogue (step inputs or output functions) read from its XML file:
    /// &lt;root&gt;&lt;Group&gt;&lt;GroupName/&gt;&lt;Item&gt;...&lt;/Item&gt;&lt;/Group&gt;&lt;/root&gt;.
    /// </summary>
    public class CustomizableLogicInOutSetting
    {
        /// <summary>Which catalogue.</summary>
        public enum FileTypes : sbyte
        {
            StepInput = 0,
            OutputFunction,
        }

        public const string XML_TAG_GROUP = "Group";

        /// <summary>
        /// Groups in file order. GroupList returns this same list, so a later ReadFromXml empties
        /// and refills what callers already hold.
        /// </summary>
        private readonly List<CustomizableLogicInOutGroupSetting> m_groupList = new List<CustomizableLogicInOutGroupSetting>();
        private readonly FileTypes m_eFileType;

        public CustomizableLogicInOutSetting(FileTypes eFileType)
        {
            m_eFileType = eFileType;
        }

        public FileTypes FileType
        {
            get { return m_eFileType; }
        }

        public List<CustomizableLogicInOutGroupSetting> GroupList
        {
            get { return m_groupList; }
        }

        /// <summary>Reads the catalogue file; false when it is missing or broken.</summary>
        public bool ReadFromXml(string strFilePath)
        {
            // Cleared before any check, so a missing file or a parse error leaves no groups from
            // an earlier read. Groups added before an exception stay in the list.
            m_groupList.Clear();
            try
            {
                if (!File.Exists(strFilePath))
                {
                    return false;
                }
                // With XmlResolver null, the reader resolves no external DTDs or entities named in
                // the file.
                using (XmlTextReader xmlReader = new XmlTextReader(strFilePath) { XmlResolver = null })
                {
                    xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                    // MoveToContent skips the declaration and comments. A file with no root
                    // element gives false, either here or through the XmlException catch.
                    if (xmlReader.MoveToContent() != XmlNodeType.Element)
                    {
                        return false;
                    }
                    XmlLoopReader.ReadXmlElement(xmlReader, delegate (XmlReader reader)
                    {
                        // Group children become groups read by group.ReadXml; any other child
                        // under the root is passed over with Skip.
                        if (reader.Name == XML_TAG_GROUP)
                        {
                            CustomizableLogicInOutGroupSetting group = new CustomizableLogicInOutGroupSetting(m_eFileType);
                            group.ReadXml(reader);
                            m_groupList.Add(group);
                        }
                        else
                        {
                            reader.Skip();
                        }
                    });
                }
                // True even when no Group element was found; the list is then empty.
                return true;
            }
            catch (XmlException)
            {
                // Malformed XML and file errors both give false; other exception types are not
                // caught here.
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>The items for the model, by number and by inverse number.</summary>
        public CustomizableLogicInOutItemSettingDictionary CreateDictionary2(CustomizableLogicKisyuInfo kisyuInfo)
        {
            CustomizableLogicInOutItemSettingDictionary dictionary = new CustomizableLogicInOutItemSettingDictionary();
            foreach (CustomizableLogicInOutGroupSetting group in m_groupList)
            {
                foreach (CustomizableLogicInOutItemSetting item in group.ItemList)
                {
                    // Only items whose IsTargetKisyu accepts the model go in, in group order and
                    // then item order.
                    if (item.IsTargetKisyu(kisyuInfo))
                    {
                        dictionary.AddItem(item);
                    }
                }
            }
            return dictionary;
        }

        /// <summary>The item with the number (or inverse number), or null.</summary>
        public CustomizableLogicInOutItemSetting FindItem(string strNo)
        {
            // Null or empty never matches, not even an item with an empty number.
            if (string.IsNullOrEmpty(strNo))
            {
                return null;
            }
            foreach (CustomizableLogicInOutGroupSetting group in m_groupList)
            {
                foreach (CustomizableLogicInOutItemSetting item in group.ItemList)
                {
                    // The first item, in group order and then item order, whose number or inverse
                    // number equals strNo wins.
                    if (item.No == strNo || item.InverseNo == strNo)
                    {
                        return item;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>A group of a signal catalogue.</summary>
    public class CustomizableLogicInOutGroupSetting : CustomizableLogicSettingItem
    {
        private const string XML_TAG_GROUP_NAME = "GroupName";
        public const string XML_TAG_ITEM = "Item";

        private readonly CustomizableLogicInOutSetting.FileTypes m_eFileType;
        private readonly List<CustomizableLogicInOutItemSetting> m_itemList = new List<CustomizableLogicInOutItemSetting>();

        public CustomizableLogicInOutGroupSetting(CustomizableLogicInOutSetting.FileTypes eFileType)
        {
            m_eFileType = eFileType;
            // Starts empty, so a group without a GroupName element shows as an empty string.
            Name = string.Empty;
        }

        public string Name { get; private set; }

        public List<CustomizableLogicInOutItemSetting> ItemList
        {
            get { return m_itemList; }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// A repeated GroupName overwrites the name, each Item adds a new item in file order, and
        /// other elements go to the base class.
        /// </summary>
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            switch (xmlReader.Name)
            {
                case XML_TAG_GROUP_NAME:
                    Name = xmlReader.ReadElementString();
                    break;
                case XML_TAG_ITEM:
                    {
                        CustomizableLogicInOutItemSetting item = new CustomizableLogicInOutItemSetting(m_eFileType);
                        item.ReadXml(xmlReader);
                        m_itemList.Add(item);
                    }
                    break;
                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }
    }

    /// <summary>The step input catalogue.</summary>
    public class CustomizableLogicStepInput : CustomizableLogicInOutSetting
    {
        public CustomizableLogicStepInput() : base(FileTypes.StepInput) { }
    }

    /// <summary>The output function catalogue.</summary>
    public class CustomizableLogicOutputFunction : CustomizableLogicInOutSetting
    {
        public CustomizableLogicOutputFunction() : base(FileTypes.OutputFunction) { }
    }
}
