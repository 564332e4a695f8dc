/*
 * Loads auto-tuning settings from the INI file at path, then serves them to callers through
 * getters and small decoding helpers. Read fills everything in one pass, from the "AutoTun"
 * section and the per-motor "AutoTun_Motor{n}" sections, using ReadKeyString, ReadKeyWORD and
 * ReadKeyItem; these return defaults when path is empty. The getters, GetMotorSel, GetMotorType,
 * ConvertPresentToString and GetTuningStartFunc all read the state Read built, so Read must run
 * first. ToDataFormatString also depends on region, capacity and maxFrequency, which are set
 * through the write-only properties. Dispose clears and drops the string lists and presentData.
 */
using LoaderDoc;
using LoaderAccess;
using MileLia.XLoader.DM_x;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
public partial class AutoTuningInfo : IDisposable
{
	/// <summary>
	/// Counters, masks and device settings start at 0 and MotorSelFunc at "". The lists stay null
	/// until Read builds them.
	/// </summary>
	public AutoTuningInfo()
	{
		this.nKisyuCode = 0;
		this.tuningSelectMAX = 0;
		this.tuningMotorNum = 0;
		this.presentNumOfItem = 0;
		this.model = 0;
		this.capacity = 0;
		this.region = 0;
		this.maxFrequency = 0;
		this.motorMax = 0;
		this.nAutoTuneEnable = 0;
		this.MotorSelFunc = "";
		this.MotorSelMask = 0;
		this.MotorTypeMask = 0;
	}
	/// <summary>
	/// With disposing true, each string list is cleared, disposed if it implements IDisposable, and
	/// set to null, so a repeated call skips it. presentData is disposed the same way. With false
	/// nothing happens.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			if (this.path != null)
			{
				this.path = null;
			}
			List<string> list = this.tuningSelectList;
			if (list != null)
			{
				list.Clear();
				if (this.tuningSelectList is IDisposable)
				{
					(this.tuningSelectList as IDisposable).Dispose();
				}
				this.tuningSelectList = null;
			}
			List<string> list2 = this.tuningMotorNameList;
			if (list2 != null)
			{
				list2.Clear();
				if (this.tuningMotorNameList is IDisposable)
				{
					(this.tuningMotorNameList as IDisposable).Dispose();
				}
				this.tuningMotorNameList = null;
			}
			List<string> list3 = this.tuningMotorTypeList;
			if (list3 != null)
			{
				list3.Clear();
				if (this.tuningMotorTypeList is IDisposable)
				{
					(this.tuningMotorTypeList as IDisposable).Dispose();
				}
				this.tuningMotorTypeList = null;
			}
			AutoTuningSettingItem autoTuningSettingItem = this.presentData;
			if (autoTuningSettingItem != null)
			{
				if (autoTuningSettingItem is IDisposable)
				{
					(autoTuningSettingItem as IDisposable).Dispose();
				}
				this.presentData = null;
			}
		}
	}
	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
	/// <summary>
	/// Passes the station number straight to Module1.sendAllSave and returns its status unchanged.
	/// </summary>
	public int SendAllSave(short kyoku)
	{
		return Module1.sendAllSave(kyoku);
	}
	/// <summary>
	/// The order of reads matters: counts read earlier (Tuning_Select_MAX, Tuning_MotorNum,
	/// TuningItem_NumOfItem, Present_NumOfItem) size the lists and bound the loops that follow.
	/// Always returns 0.
	/// </summary>
	private int Read()
	{
		this.tuningModeCaption = this.ReadKeyString("AutoTun", "TuningModeCaption");
		this.nAutoTuneEnable = (int)this.ReadKeyWORD("AutoTun", "Tuning_Enable", 0);
		this.MotorSelFunc = this.ReadKeyString("AutoTun", "Tuning_MotorSel");
		this.MotorSelMask = this.ReadKeyWORD("AutoTun", "Tuning_MotorSelMask", 0);
		this.MotorTypeMask = this.ReadKeyWORD("AutoTun", "Tuning_MotorTypeMask", 0);
		this.tuningSelectMAX = this.ReadKeyWORD("AutoTun", "Tuning_Select_MAX", 0);
		this.tuningSelectList = new List<string>((int)this.tuningSelectMAX);
		int selectIndex = 0;
		// A count of 0, from a missing or unparsable key, skips the loop and leaves an empty list.
		// With Tuning_Select_MAX=3 the keys read are Tuning_Select0 to Tuning_Select2.
		if (0u < (uint)this.tuningSelectMAX)
		{
			do
			{
				this.tuningSelectList.Add(this.ReadKeyString("AutoTun", "Tuning_Select" + selectIndex.ToString()));
				selectIndex++;
			}
			while (selectIndex < (int)this.tuningSelectMAX);
		}
		this.tuningMotorNum = this.ReadKeyWORD("AutoTun", "Tuning_MotorNum", 0);
		this.tuningMotorNameList = new List<string>((int)this.tuningMotorNum);
		int nameIndex = 0;
		if (0u < (uint)this.tuningMotorNum)
		{
			do
			{
				this.tuningMotorNameList.Add(this.ReadKeyString("AutoTun", "Tuning_MotorName" + nameIndex.ToString()));
				nameIndex++;
			}
			while (nameIndex < (int)this.tuningMotorNum);
		}
		// Exactly two type labels are read, Tuning_MotorType0 and Tuning_MotorType1, whatever the
		// file holds.
		this.tuningMotorTypeList = new List<string>(2);
		int typeIndex = 0;
		do
		{
			this.tuningMotorTypeList.Add(this.ReadKeyString("AutoTun", "Tuning_MotorType" + typeIndex.ToString()));
			typeIndex++;
		}
		while (typeIndex < 2);
		this.tuningParamCaption = this.ReadKeyString("AutoTun", "TuningParamCaption");
		// Read once here and reused as the setting-item count for every motor section.
		ushort tuningItemCount = this.ReadKeyWORD("AutoTun", "TuningItem_NumOfItem", 0);
		// Present has no name key, so its FunctionName is read with a null key.
		this.presentData = this.ReadKeyItem("AutoTun", null, "Present_Code", "Present_Format");
		this.presentNumOfItem = this.ReadKeyWORD("AutoTun", "Present_NumOfItem", 0);
		this.presentNameList = new List<string>((int)this.presentNumOfItem);
		int presentIndex = 0;
		if (0u < (uint)this.presentNumOfItem)
		{
			do
			{
				this.presentNameList.Add(this.ReadKeyString("AutoTun", "Present_Name" + presentIndex.ToString()));
				presentIndex++;
			}
			while (presentIndex < (int)this.presentNumOfItem);
		}
		this.speedDetectData = this.ReadKeyItem("AutoTun", "SpeedDetect_Name", "SpeedDetect_Code", "SpeedDetect_Format");
		// Holds one manager per motor in file order, so GetMotorTuningItem(i) maps to section
		// AutoTun_Motor{i+1}; motorIndex 0 reads AutoTun_Motor1.
		this.motorList = new List<AutoTuningMotorManager>((int)this.tuningMotorNum);
		int motorIndex = 0;
		if (0u < (uint)this.tuningMotorNum)
		{
			do
			{
				AutoTuningMotorManager autoTuningMotorManager = new AutoTuningMotorManager();
				this.motorList.Add(autoTuningMotorManager);
				string section = string.Format("AutoTun_Motor{0}", (motorIndex + 1).ToString());
				int itemCount = (int)tuningItemCount;
				if (itemCount > 0)
				{
					int itemNo = 1;
					// Setting-item keys are 1-based (TuningItem1_Name and so on), while the result
					// keys below are 0-based (Tuning_Name0 and so on). With
					// TuningItem_NumOfItem=2, this reads TuningItem1_* and TuningItem2_*.
					for (uint rest = (uint)itemCount; rest > 0u; rest -= 1u)
					{
						string nameKey = string.Format("TuningItem{0}_Name", itemNo.ToString());
						string codeKey = string.Format("TuningItem{0}_Code", itemNo.ToString());
						string formatKey = string.Format("TuningItem{0}_Format", itemNo.ToString());
						AutoTuningSettingItem autoTuningSettingItem = this.ReadKeyItem(section, nameKey, codeKey, formatKey);
						autoTuningMotorManager.TuningItem.Add(autoTuningSettingItem);
						itemNo++;
					}
				}
				ushort numOfItem = this.ReadKeyWORD(section, "Tuning_NumOfItem", 0);
				// Overwritten for each motor, so after Read it holds the last motor's result
				// count. The loop bound uses it only for the current motor.
				this.tuningNumOfItem = numOfItem;
				int resultIndex = 0;
				if (0u < (uint)numOfItem)
				{
					do
					{
						string resultNameKey = string.Format("Tuning_Name{0}", resultIndex.ToString());
						string resultCodeKey = string.Format("Tuning_Code{0}", resultIndex.ToString());
						string resultFormatKey = string.Format("Tuning_Format{0}", resultIndex.ToString());
						AutoTuningSettingItem autoTuningSettingItem2 = this.ReadKeyItem(section, resultNameKey, resultCodeKey, resultFormatKey);
						autoTuningMotorManager.TuningResult.Add(autoTuningSettingItem2);
						resultIndex++;
					}
					while (resultIndex < (int)this.tuningNumOfItem);
				}
				motorIndex++;
			}
			while (motorIndex < (int)this.tuningMotorNum);
		}
		// Reads the "Auto" key of each motor section, giving one start-function name per motor in
		// the same order as motorList.
		this.AutoTuneFunc = new List<string>((int)this.tuningMotorNum);
		int funcIndex = 0;
		if (0u < (uint)this.tuningMotorNum)
		{
			do
			{
				int motorNo = funcIndex + 1;
				string funcSection = string.Format("AutoTun_Motor{0}", motorNo.ToString());
				string funcName = this.ReadKeyString(funcSection, "Auto");
				this.AutoTuneFunc.Add(funcName);
				funcIndex = motorNo;
			}
			while (funcIndex < (int)this.tuningMotorNum);
		}
		return 0;
	}
	/// <summary>
	/// Returns "" without touching the file when path is empty. Otherwise returns whatever
	/// Utility.ReadStringFromIniFile yields.
	/// </summary>
	private string ReadKeyString(string section, string key)
	{
		if (this.path == "")
		{
			return "";
		}
		return Utility.ReadStringFromIniFile(this.path, section, key);
	}
	/// <summary>
	/// Falls back to init when path is empty or the text is not a valid ushort. For example, "12"
	/// gives 12, while "", "-1" and "70000" give init.
	/// </summary>
	private ushort ReadKeyWORD(string section, string key, ushort init)
	{
		ushort value;
		if (this.path == "")
		{
			value = init;
		}
		else
		{
			string text = Utility.ReadStringFromIniFile(this.path, section, key);
			ushort result;
			if (ushort.TryParse(text, out result))
			{
				value = ushort.Parse(text);
			}
			else
			{
				value = init;
			}
		}
		return value;
	}
	/// <summary>
	/// With an empty path the item keeps its default values. Otherwise DataFormat defaults to 1
	/// when its key is missing or unparsable.
	/// </summary>
	private AutoTuningSettingItem ReadKeyItem(string section, string name, string code, string format)
	{
		AutoTuningSettingItem autoTuningSettingItem = new AutoTuningSettingItem();
		if (this.path != "")
		{
			autoTuningSettingItem.FunctionName = this.ReadKeyString(section, name);
			autoTuningSettingItem.FunctionCode = this.ReadKeyString(section, code);
			autoTuningSettingItem.DataFormat = this.ReadKeyWORD(section, format, 1);
		}
		return autoTuningSettingItem;
	}
	/// <summary>
	/// The getters return new arrays, so callers can't alter the stored lists. They throw if Read
	/// has not built the lists.
	/// </summary>
	public string[] GetTuningSelectList()
	{
		return this.tuningSelectList.ToArray();
	}
	public string[] GetTuningMotorNameList()
	{
		return this.tuningMotorNameList.ToArray();
	}
	public string[] GetTuningMotorTypeList()
	{
		return this.tuningMotorTypeList.ToArray();
	}
	/// <summary>
	/// index is the zero-based motor position; an index outside motorList throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public AutoTuningSettingItem[] GetMotorTuningItem(int index)
	{
		return this.motorList[index].TuningItem.ToArray();
	}
	public AutoTuningSettingItem[] GetMotorTuningResult(int index)
	{
		return this.motorList[index].TuningResult.ToArray();
	}
	/// <summary>
	/// Uses region, capacity and maxFrequency, which stay 0 from the constructor until the setters
	/// below are called.
	/// </summary>
	public string ToDataFormatString(ushort value, ushort format)
	{
		return PrdAdaptor.ToMegaDataFormatString(value, format, this.region, this.capacity, this.maxFrequency);
	}
	/// <summary>
	/// Any value at or past the name count gives "". For example, with three names, value 3 returns
	/// "".
	/// </summary>
	public string ConvertPresentToString(ushort value)
	{
		string result;
		if (this.presentNameList.Count <= (int)value || this.presentNameList.Count == 0)
		{
			result = "";
		}
		else
		{
			result = this.presentNameList[(int)value];
		}
		return result;
	}
	public int IsAutoTune()
	{
		return this.nAutoTuneEnable;
	}
	public string GetMotorSelFunc()
	{
		return this.MotorSelFunc;
	}
	/// <summary>
	/// Isolates the bit field picked by MotorSelMask and right-aligns it. For example, mask 0x0030
	/// with input 0x0025 masks to 0x0020, then shifts four times until the mask's lowest bit is 1,
	/// giving 2. A zero mask returns 0.
	/// </summary>
	public ushort GetMotorSel(ushort inValue)
	{
		ushort motorSelMask = this.MotorSelMask;
		ushort result;
		if (motorSelMask == 0)
		{
			result = 0;
		}
		else
		{
			ushort value = (ushort)((long)motorSelMask & (long)((ulong)inValue));
			ushort mask = motorSelMask;
			int shift = 0;
			// Stops after at most 15 shifts, the most a nonzero 16-bit mask can need.
			while (((long)mask & 1L) == 0L)
			{
				value = (ushort)((int)value >> 1);
				mask = (ushort)((int)mask >> 1);
				checked
				{
					shift++;
				}
				if (shift >= 15)
				{
					break;
				}
			}
			result = value;
		}
		return result;
	}
	/// <summary>
	/// Same extraction as GetMotorSel, but with MotorTypeMask. For example, mask 0x0300 with input
	/// 0x0200 gives 2.
	/// </summary>
	public ushort GetMotorType(ushort inValue)
	{
		ushort motorTypeMask = this.MotorTypeMask;
		ushort result;
		if (motorTypeMask == 0)
		{
			result = 0;
		}
		else
		{
			ushort value = (ushort)((long)motorTypeMask & (long)((ulong)inValue));
			ushort mask = motorTypeMask;
			int shift = 0;
			while (((long)mask & 1L) == 0L)
			{
				value = (ushort)((int)value >> 1);
				mask = (ushort)((int)mask >> 1);
				checked
				{
					shift++;
				}
				if (shift >= 15)
				{
					break;
				}
			}
			result = value;
		}
		return result;
	}
	/// <summary>
	/// Negative or too-large indexes return "" instead of throwing.
	/// </summary>
	public string GetTuningStartFunc(int inMotorIndex)
	{
		string result;
		if (inMotorIndex < 0)
		{
			result = "";
		}
		else if (inMotorIndex >= this.AutoTuneFunc.Count)
		{
			result = "";
		}
		else
		{
			result = this.AutoTuneFunc[inMotorIndex];
		}
		return result;
	}
	public string TuningModeCaption
	{
		get
		{
			return this.tuningModeCaption;
		}
	}
	public string TuningParamCaption
	{
		get
		{
			return this.tuningParamCaption;
		}
	}
	public AutoTuningSettingItem SpeedDetectData
	{
		get
		{
			return this.speedDetectData;
		}
	}
	public AutoTuningSettingItem PresentData
	{
		get
		{
			return this.presentData;
		}
	}
	/// <summary>
	/// Only Capacity, Region and MaxFrequency feed ToDataFormatString.
	/// </summary>
	public ushort Model
	{
		set
		{
			this.model = value;
		}
	}
	public ushort Capacity
	{
		set
		{
			this.capacity = value;
		}
	}
	public ushort Region
	{
		set
		{
			this.region = value;
		}
	}
	public ushort MaxFrequency
	{
		set
		{
			this.maxFrequency = value;
		}
	}
	/// <summary>
	/// INI file that every read goes to. An empty string makes every read return its default.
	/// </summary>
	private string path;
	private string tuningModeCaption;
	private ushort tuningSelectMAX;
	private List<string> tuningSelectList;
	private ushort tuningMotorNum;
	private List<string> tuningMotorNameList;
	private List<string> tuningMotorTypeList;
	private string tuningParamCaption;
	private ushort tuningItemNumOfItem;
	private AutoTuningSettingItem presentData;
	private ushort presentNumOfItem;
	private List<string> presentNameList;
	private AutoTuningSettingItem speedDetectData;
	private List<AutoTuningMotorManager> motorList;
	private int nAutoTuneEnable;
	private List<string> AutoTuneFunc;
	private string MotorSelFunc;
	private ushort MotorSelMask;
	private ushort MotorTypeMask;
	private ushort tuningNumOfItem;
	private int nKisyuCode;
	private ushort model;
	private ushort capacity;
	private ushort region;
	private ushort maxFrequency;
	private ushort motorMax;
	/// <summary>
	/// Read uses the same literals inline rather than these constants, so renaming a key means
	/// changing both.
	/// </summary>
	private const string AUTO_SECTION = "AutoTun";
	private const string TUNING_ENABLE_KEY = "Tuning_Enable";
	private const string TUNING_MOTORSEL_AUTOVAL_KEY = "Tuning_MotorSel";
	private const string TUNING_MOTORSEL_AUTOMASK_KEY = "Tuning_MotorSelMask";
	private const string TUNING_MOTORSEL_TYPEMASK_KEY = "Tuning_MotorTypeMask";
	private const string TUNING_MODE_CAPTION_KEY = "TuningModeCaption";
	private const string TUNING_SELECT_MAX_KEY = "Tuning_Select_MAX";
	private const string TUNING_SELECT_KEY = "Tuning_Select";
	private const string TUNING_MOTOR_NUM_KEY = "Tuning_MotorNum";
	private const string TUNING_MOTOR_NAME_KEY = "Tuning_MotorName";
	private const string TUNING_MOTOR_Type_KEY = "Tuning_MotorType";
	private const string TUNING_PARAM_CAPTION_KEY = "TuningParamCaption";
	private const string TUNINGITEM_NUMOFITEM_KEY = "TuningItem_NumOfItem";
	private const string PRESENT_CODE_KEY = "Present_Code";
	private const string PRESENT_FORMAT_KEY = "Present_Format";
	private const string PRESENT_NUMOFITEM_KEY = "Present_NumOfItem";
	private const string PRESENT_NAME_KEY = "Present_Name";
	private const string SPEEDDETECT_NAME_KEY = "SpeedDetect_Name";
	private const string SPEEDDETECT_CODE_KEY = "SpeedDetect_Code";
	private const string SPEEDDETECT_FORMAT_KEY = "SpeedDetect_Format";
	private const string AUTO_TUN_MOTOR_SECTION = "AutoTun_Motor{0}";
	private const string TUNINGITEM_NAME_KEY = "TuningItem{0}_Name";
	private const string TUNINGITEM_CODE_KEY = "TuningItem{0}_Code";
	private const string TUNINGITEM_FORMAT_KEY = "TuningItem{0}_Format";
	private const string TUNING_NUMOFITEM_KEY = "Tuning_NumOfItem";
	private const string TUNING_NAME_KEY = "Tuning_Name{0}";
	private const string TUNING_CODE_KEY = "Tuning_Code{0}";
	private const string TUNING_FORMAT_KEY = "Tuning_Format{0}";
	private const string TUNINGITEM_NAME_FUNC_KEY = "Auto";
}
