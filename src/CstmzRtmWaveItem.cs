/*
 * Abstract base for XML items that carry a step number and a name. WriteXml wraps WriteXmlElement
 * in an element named by the subclass's XmlTag. ReadXml hands ReadXmlElement to CstmzXmlLoopReader
 * as a callback. Subclasses override both element methods to add fields.
 */
using System;
using System.Xml;

public abstract class CstmzRtmWaveItem
{
	public const string XML_TAG_STEP_NO = "StepNo";
	public const string XML_TAG_NAME = "Name";
	protected int m_nStepNo;
	protected string m_strName;

	protected abstract string XmlTag { get; }

	protected CstmzRtmWaveItem()
	{
		this.m_nStepNo = 0;
		this.m_strName = string.Empty;
	}
	public void WriteXml(XmlWriter xmlWriter)
	{
		xmlWriter.WriteStartElement(this.XmlTag);
		this.WriteXmlElement(xmlWriter);
		xmlWriter.WriteEndElement();
	}
	public void ReadXml(XmlReader xmlReader)
	{
		CstmzXmlLoopReader.ReadXmlElement(xmlReader, new CstmzXmlLoopReader.ReadMethodDelegate(this.ReadXmlElement));
	}
	public int StepNo
	{
		get
		{
			return this.m_nStepNo;
		}
		set
		{
			this.m_nStepNo = value;
		}
	}
	public string Name
	{
		get
		{
			return this.m_strName;
		}
		set
		{
			this.m_strName = value;
		}
	}
	/// <summary>
	/// Orders by step number and places a null other first by returning 1.
	/// </summary>
	protected int CompareStepNo<T>(T other) where T : CstmzRtmWaveItem
	{
		int result;
		if(other == null)
		{
			result = 1;
		}
		else
		{
			int num = this.m_nStepNo;
			result = num.CompareTo(other.m_nStepNo);
		}
		return result;
	}
	protected virtual void WriteXmlElement(XmlWriter xmlWriter)
	{
		int num = this.m_nStepNo;
		xmlWriter.WriteElementString("StepNo", num.ToString());
		xmlWriter.WriteElementString("Name", this.m_strName);
	}
	protected virtual void ReadXmlElement(XmlReader xmlReader)
	{
		if(xmlReader.Name == "StepNo")
		{
			// A step number that fails to parse sets m_nStepNo to 0, because TryParse writes 0 on
			// failure.
			int.TryParse(xmlReader.ReadElementString(), out this.m_nStepNo);
			return;
		}
		if(!(xmlReader.Name == "Name"))
		{
			return;
		}
		this.m_strName = xmlReader.ReadElementString();
	}
}
