using System;
using System.IO;

/// <summary>
/// Loading of the auto-tuning settings: the "AutoTun" sections of the model's INI file
/// (MODELS/&lt;InverterDir&gt;/&lt;name&gt;_&lt;culture&gt;.ini).
/// </summary>
public partial class AutoTuningInfo
{
	/// <summary>
	/// Reads the auto-tuning settings of the model. A model without an INI file gets empty lists
	/// (no tuning offered). Returns 0, or -1 when the file cannot be read.
	/// </summary>
	public int InitData(int nKisyu, bool bFileSwitchTarget)
	{
		this.nKisyuCode = nKisyu;
		string iniPath = "";
		try
		{
			// nKisyu is the position in the model list; the INI is named by the kisyu index.
			iniPath = ALRIRIO.Common.GetKisyuIniPath(ALRIRIO.API.ToKisyuApply(nKisyu));
		}
		catch (Exception)
		{
			iniPath = "";
		}
		this.path = (!string.IsNullOrEmpty(iniPath) && File.Exists(iniPath)) ? iniPath : "";
		try
		{
			return this.Read();
		}
		catch (Exception)
		{
			return -1;
		}
	}
}

/// <summary>One auto-tuning item: the name shown, the function code and its data format.</summary>
public class AutoTuningSettingItem
{
	public string FunctionName { get; set; }
	public string FunctionCode { get; set; }
	public ushort DataFormat { get; set; }

	public AutoTuningSettingItem()
	{
		FunctionName = "";
		FunctionCode = "";
		DataFormat = 1;
	}
}

/// <summary>The tuning items (set before tuning) and results (read after) of one motor.</summary>
public class AutoTuningMotorManager
{
	public System.Collections.Generic.List<AutoTuningSettingItem> TuningItem = new System.Collections.Generic.List<AutoTuningSettingItem>();
	public System.Collections.Generic.List<AutoTuningSettingItem> TuningResult = new System.Collections.Generic.List<AutoTuningSettingItem>();
}
