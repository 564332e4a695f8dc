/*
 * Loads the customizable-logic editor's settings from one ini file under the application startup
 * folder into static holders, one nested class per ini section, and writes a few values back.
 * EnsureRead picks the UI language once and then calls Read. Read opens a single reader and hands
 * it to each section class in a fixed order, ending with the search settings. Most sections keep
 * their values in static properties with private setters, each filled from a key with a fallback
 * constant, so the rest of the program reads them without an instance. Per-language lookups for
 * fonts and signal files all index by the shared Language field. The writers (resume path, font
 * size, selected version) save through a fresh reader on the same file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ALRIRIO
{
	public static class CustomizableLogicIni
	{
		/// <summary>
		/// Relative to Application.StartupPath; GetIniReader turns the backslash into the platform
		/// separator before combining.
		/// </summary>
		private const string INI_RELATIVE_PATH = @"CstmLogic\CstmLogicInfo.ini";

		/// <summary>
		/// Shared language selector used by every per-language getter in LAYOUT and SIGNALINF; it
		/// stays ja_jp until EnsureRead replaces it from the current UI culture.
		/// </summary>
		public static CustomizableLogicDef.Languages Language = CustomizableLogicDef.Languages.ja_jp;
		/// <summary>
		/// Never reassigned here, so SEARCH always returns the same instance that Read hands the
		/// reader to.
		/// </summary>
		private static CustomizableLogicSearchSetting m_search = new CustomizableLogicSearchSetting();
		public static CustomizableLogicSearchSetting SEARCH { get { return m_search; } }

		/// <summary>
		/// Reads every section from one reader in a fixed order, with the search settings last.
		/// KISYU and FUNCCODESETVERSION also open other files besides this reader. The per-language
		/// getters look at Language only when they are called, so Language can be set before or
		/// after this runs.
		/// </summary>
		public static void Read()
		{
			//READER
			CIniReadCustom reader = GetIniReader();
			STARTUP.Read(reader);
			KISYU.Read(reader);
			CSTMINF.Read(reader);
			LAYOUT.Read(reader);
			IMAGE.Read(reader);
			MONITOR.Read(reader);
			SIGNALINF.Read(reader);
			LOG.Read(reader);

			FUNCCODESETVERSION.Read(reader);

			SEARCH.Read(reader);


		}

		/// <summary>
		/// Guard for EnsureRead; being static, it lets that path read the settings at most once per
		/// process, while Read itself can still be called directly to reload.
		/// </summary>
		private static bool s_bRead = false;

		/// <summary>Reads the settings once (on the first use of the editor), in the UI language.</summary>
		public static void EnsureRead()
		{
			if (s_bRead) return;
			// The flag is set before reading, so if Read throws, later EnsureRead calls return
			// without retrying.
			s_bRead = true;
			// A UI culture whose two-letter name is "ja" selects ja_jp; every other culture,
			// including the invariant one, selects en, so Language only ever becomes one of these
			// two here.
			Language = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ja"
				? CustomizableLogicDef.Languages.ja_jp : CustomizableLogicDef.Languages.en;
			Read();
		}

		/// <summary>
		/// Builds a new reader on every call rather than caching one; the writers in CSTMINF,
		/// LAYOUT and FUNCCODESETVERSION call this to save values. On Windows the separator
		/// replacement leaves the path unchanged; elsewhere "CstmLogic\CstmLogicInfo.ini" becomes
		/// "CstmLogic/CstmLogicInfo.ini".
		/// </summary>
		internal static CIniReadCustom GetIniReader()
		{
			return new CIniReadCustom(Path.Combine(Application.StartupPath, INI_RELATIVE_PATH.Replace('\\', Path.DirectorySeparatorChar)));
		}
		
		/// <summary>
		/// Holds the StartUp flag, DefIndex and the start inverter's model codes, capacity and step
		/// limit from the STARTUP section, gathered into one Inverter object.
		/// </summary>
		public static class STARTUP
		{
			private const string SECTION = "STARTUP";

			private const string KEY_START_UP = "StartUp";
			private const string KEY_KISYU_CODE = "KisyuCode";
			private const string KEY_GENERATION_CODE = "GenerationCode";
			private const string KEY_OPTIONAL_CODE = "OptionalCode";
			private const string KEY_KISYUID_CODE = "KisyuIdCode";
			private const string KEY_INIT_INDEX = "DefIndex";
			private const string KEY_REGION_CODE = "RegionCode";
			private const string KEY_VOLTAGE_CODE = "VoltageCode";
			private const string KEY_CAPACITY = "Capacity";
			private const string KEY_MAX_NUM_STEP = "MaxNumStep";
			private const string KEY_KISYU_ENUMDEF = "KisyuEnum";

			private const string KEY_DEF_INVINDEX = "DefIndex";


			/// <summary>
			/// Also the value IsStartUp compares against, so changing it changes both the fallback
			/// and the test.
			/// </summary>
			private const int DEFAULT_START_UP = 1;
			private const int DEFAULT_KISYU_CODE = 4;
			private const UInt16 DEFAULT_GENERATION_CODE = 1;
			private const UInt16 DEFAULT_OPTIONAL_CODE = 0;
			/// <summary>
			/// GetDefaultKisyuId exposes this value, and KISYU assigns it to models whose
			/// KisyuIdFunc is empty.
			/// </summary>
			private const UInt16 DEFAULT_KISYUID_CODE = 65535;
			private const UInt16 DEFAULT_REGION_CODE = 4;
			private const UInt16 DEFAULT_VOLTAGE_CODE = 4;
			private const double DEFAULT_CAPACITY = 5.5;
			private const int DEFAULT_MAX_NUM_STEP = 100;
			private const UInt16 DEFAULT_KISYU_ENUM = 14;

			public static UInt16 GetDefaultKisyuId
			{
				get { return DEFAULT_KISYUID_CODE; }
			}

			public static int StartUp { get; private set; }
			
			public static CustomizableLogicInverterInfo Inverter { get; private set; }

			public static int DefIndex { get; private set; }

			/// <summary>
			/// Inverter is created once here; Read only assigns its fields, so a reference taken
			/// before a reload sees the new values.
			/// </summary>
			static STARTUP()
			{
				Inverter = new CustomizableLogicInverterInfo();
			}

			internal static void Read(CIniReadCustom reader)
			{
				StartUp = reader.GetIniInt(SECTION, KEY_START_UP, DEFAULT_START_UP);

				// Each UInt16 cast keeps the low 16 bits of the int, e.g. a stored -1 becomes
				// 65535. The OptionalCode key fills LiftType.
				Inverter.Kisyu.KisyuCode = (UInt16)reader.GetIniInt(SECTION, KEY_KISYU_CODE, DEFAULT_KISYU_CODE);
				Inverter.Kisyu.GenerationCode = (UInt16)reader.GetIniInt(SECTION, KEY_GENERATION_CODE, DEFAULT_GENERATION_CODE);
				Inverter.Kisyu.LiftType = (UInt16)reader.GetIniInt(SECTION, KEY_OPTIONAL_CODE, DEFAULT_OPTIONAL_CODE);
				Inverter.Kisyu.KisyuIdCode = (UInt16)reader.GetIniInt(SECTION, KEY_KISYUID_CODE, DEFAULT_KISYUID_CODE);
				Inverter.Kisyu.RegionCode = (UInt16)reader.GetIniInt(SECTION, KEY_REGION_CODE, DEFAULT_REGION_CODE);
				Inverter.Kisyu.VoltageCode = (UInt16)reader.GetIniInt(SECTION, KEY_VOLTAGE_CODE, DEFAULT_VOLTAGE_CODE);
				// Capacity goes through decimal: the 5.5 default is passed as a decimal and the
				// result converted back to double.
				Inverter.Capacity = (double)reader.GetIniDecimal(SECTION, KEY_CAPACITY, (decimal)DEFAULT_CAPACITY);
				Inverter.MaxNumStep = reader.GetIniInt(SECTION, KEY_MAX_NUM_STEP, DEFAULT_MAX_NUM_STEP);
				Inverter.Kisyu.KisyuEnum = (UInt16)reader.GetIniInt(SECTION, KEY_KISYU_ENUMDEF, DEFAULT_KISYU_ENUM);


				DefIndex = reader.GetIniInt(SECTION, KEY_DEF_INVINDEX, 0);

			}

			/// <summary>
			/// True only when StartUp equals 1.
			/// </summary>
			public static bool IsStartUp
			{
				get { return StartUp == DEFAULT_START_UP; }
			}

		}
		/// <summary>
		/// Maps each configured inverter model to its own settings file. Entries are numbered 0 to
		/// Count-1 in the KISYU section. Each entry names a model by its index into the loader's
		/// KisyuList, and the model's codes come from that list rather than from this ini.
		/// </summary>
		public static class KISYU
		{
			private const string SECTION = "KISYU";

			private const string KEY_COUNT = "Count";
			private const string KEY_INVERTER_KISYU_ENUM_FORMAT = "Inverter{0}KisyuEnum";
			private const string KEY_INVERTER_KISYU_FORMAT = "Inverter{0}Kisyu";
			private const string KEY_INVERTER_GENERATION_FORMAT = "Inverter{0}Generation";
			private const string KEY_INVERTER_OPTIONAL_FORMAT = "Inverter{0}Optional";
			private const string KEY_INVERTER_KISYUID_FORMAT = "Inverter{0}KisyuId";
			private const string KEY_INVERTER_PARAM_LINK = "Inverter{0}ParamLink";
			private const string KEY_INVERTER_COMPLEMNET_FORMAT = "Inverter{0}KisyuRegion";
			private const string KEY_INVERTER_INI_FORMAT = "Inverter{0}Ini";


			private const int DEFAULT_COUNT = 0;
			public const UInt16 DEFAULT_COMPLEMENT_NONE = 65535;


			/// <summary>
			/// Keyed by the model description built in the private Read; GetIni is the
			/// null-returning lookup.
			/// </summary>
			public static Dictionary<CustomizableLogicKisyuInfo, CustomizableLogicKisyuIni> Ini { get; private set; }

			static KISYU()
			{
				Ini = new Dictionary<CustomizableLogicKisyuInfo, CustomizableLogicKisyuIni>();
			}

			internal static void Read(CIniReadCustom reader)
			{
				// Cleared first so a reload drops models that are no longer listed. With Count
				// missing or 0 the loop does not run and the map stays empty.
				Ini.Clear();
				int nCount = reader.GetIniInt(SECTION, KEY_COUNT, DEFAULT_COUNT);
				// One LoaderKisyuIni is built for the whole loop and shared by every entry.
				ALRIRIO.Class.LoaderKisyuIni aXloaderIni = new ALRIRIO.Class.LoaderKisyuIni();
				for (int nIndex = 0; nIndex < nCount; nIndex++)
				{
					Read(reader, nIndex, aXloaderIni);
					// Pumps the Windows message queue between entries, so the UI stays responsive
					// while each model file loads; events handled here run while the map is only
					// partly refilled.
					Application.DoEvents();
				}
			}

			/// <summary>
			/// Returns null rather than throwing when the model is not configured, so callers must
			/// check for null.
			/// </summary>
			public static CustomizableLogicKisyuIni GetIni(CustomizableLogicKisyuInfo kisyuInfo)
			{
				if (Ini.ContainsKey(kisyuInfo))
				{
					return Ini[kisyuInfo];
				}
				return null;
			}

			/// <summary>
			/// Builds one key and value for entry nIndex. For nIndex 2 the keys read are
			/// "Inverter2KisyuEnum", "Inverter2ParamLink", "Inverter2KisyuRegion" and
			/// "Inverter2Ini".
			/// </summary>
			private static void Read(CIniReadCustom reader, int nIndex, ALRIRIO.Class.LoaderKisyuIni aXloaderIni)
			{
				CustomizableLogicKisyuInfo key = new CustomizableLogicKisyuInfo();
				key.KisyuEnum = (UInt16)reader.GetIniInt(SECTION, string.Format(KEY_INVERTER_KISYU_ENUM_FORMAT, nIndex), 65535);

				// ParamLink is read as an int and narrowed to short, with -1 passed as the
				// fallback.
				key.ParamLink = (short)reader.GetIniInt(SECTION, string.Format(KEY_INVERTER_PARAM_LINK, nIndex), -1);
				int nKisyuEnum = key.KisyuEnum;
				// An entry without a valid KisyuEnum (missing key gives 65535) is skipped.
				if (nKisyuEnum >= aXloaderIni.KisyuList.Count) return;
				// Code, generation and enable flag come from the loader list entry, not from this
				// ini; LiftType is always 0 for keys built here.
				key.KisyuCode = aXloaderIni.KisyuList[nKisyuEnum].KisyuCode;
				key.GenerationCode = aXloaderIni.KisyuList[nKisyuEnum].Generation;
				key.LiftType = 0;
				key.KisyuRegist = aXloaderIni.KisyuList[nKisyuEnum].KisyuEnable;
				// A model with an empty KisyuIdFunc gets the STARTUP default ID. Otherwise the
				// first element of KisyuIdValue is taken, so that list must hold at least one
				// value.
				if (String.IsNullOrEmpty(aXloaderIni.KisyuList[nKisyuEnum].KisyuIdFunc))
				{
					key.KisyuIdCode = CustomizableLogicIni.STARTUP.GetDefaultKisyuId;
				}
				else
				{
					key.KisyuIdCode = aXloaderIni.KisyuList[nKisyuEnum].KisyuIdValue[0];

				}
				// Region text has an empty string passed as the fallback.
				key.ComplementRegion = reader.GetIniString(SECTION, string.Format(KEY_INVERTER_COMPLEMNET_FORMAT, nIndex), "");

				CustomizableLogicKisyuIni value = new CustomizableLogicKisyuIni();
				// The model's own ini is opened in the folder from Common.getTmpDirPath, under the
				// file name stored in Inverter{n}Ini.
				value.ReadFromFile(Path.Combine(
				                   	Common.getTmpDirPath(),
				                   	reader.GetIniString(SECTION, string.Format(KEY_INVERTER_INI_FORMAT, nIndex))));

				// Indexer assignment, so a later entry with an equal key replaces the earlier
				// value instead of throwing.
				Ini[key] = value;
			}
		}

		/// <summary>
		/// Limits and paths for programs and function blocks, step-number grouping, and project
		/// file sizes, all from the CSTMINF section. ResumeSaveReadPath is the only value here with
		/// a public setter. UpdateResumeSaveReadPath also writes it back to the file.
		/// </summary>
		public static class CSTMINF
		{
			private const string SECTION = "CSTMINF";
			private const string KEY_MAX_NUM_PG = "MaxNumPG";
			private const string KEY_MAX_NUM_FB = "MaxNumFB";
			private const string KEY_MAX_NEST_FB = "MaxNestFB";
			private const string KEY_MAX_INPUT_NUM_FB = "MaxInputNumFB";
			private const string KEY_MAX_OUTPUT_NUM_FB = "MaxOutputNumFB";
			private const string KEY_MAX_PRIORITY = "MaxPriority";
			private const string KEY_MAX_PG_NAME = "MaxPGName";
			private const string KEY_MAX_FB_NAME = "MaxFBName";
			private const string KEY_MAX_EXPLANATION = "MaxExplanation";
			private const string KEY_DEFAULT_SAVE_READ_PATH = "DefaultSaveReadPath";
			private const string KEY_RESUME_SAVE_READ_PATH = "ResumeSaveReadPath";
			private const string KEY_MASTER_FB_PATH = "MasterFBPath";
			private const string KEY_MAX_PROGRAM_IN_OUT_NO = "MaxProgramInOutNo";
			private const string KEY_GROUPING_NUM_STEP_NO = "GroupingNumStepNo";
			private const string KEY_GROUPING_NUM_PRIORITY = "GroupingNumPriority";
			private const string KEY_STEP_NO_ASSIGN_MODE = "StepNoAssignMode";
			private const string KEY_DEFAULT_STEP_NO_VIEW = "DefaultStepNoView";
			private const string KEY_PROJECT_FILE_OPEN_LIMIT_K_BYTES = "ProjectFileOpenLimitKBytes";
			private const string KEY_PROJECT_FILE_HEADER_BYTES = "ProjectFileHeaderBytes";
			private const string KEY_PROJECT_FILE_SYMBOL_BYTES = "ProjectFileSymbolBytes";

			private const int DEFAULT_MAX_NUM_PG = 10;
			private const int DEFAULT_MAX_NUM_FB = 100;
			private const int DEFAULT_MAX_NEST_FB = 3;
			private const int DEFAULT_MAX_INPUT_NUM_FB = 10;
			private const int DEFAULT_MAX_OUTPUT_NUM_FB = 10;
			private const int DEFAULT_MAX_PRIORITY = 200;
			private const int DEFAULT_MAX_PG_NAME = 128;
			private const int DEFAULT_MAX_FB_NAME = 128;
			private const int DEFAULT_MAX_EXPLANATION = 1024;
			private const string DEFAULT_DEFAULT_SAVE_READ_PATH = @"DATA";
			private const string DEFAULT_RESUME_SAVE_READ_PATH = "";
			private const string DEFAULT_MASTER_FB_PATH = "FB";
			private const int DEFAULT_MAX_PROGRAM_IN_OUT_NO = 10;
			private const int DEFAULT_GROUPING_NUM_STEP_NO = 20;
			private const int DEFAULT_GROUPING_NUM_PRIORITY = 20;
			private const int DEFAULT_STEP_NO_ASSIGN_MODE = 0;
			private const int DEFAULT_DEFAULT_STEP_NO_VIEW = 0;

			private const int DEFAULT_MAX_OUTPUT_SELECTION = 10;

			private const int DEFAULT_PROJECT_FILE_OPEN_LIMIT_K_BYTES = 1024;
			private const int DEFAULT_PROJECT_FILE_HEADER_BYTES = 1024;
			private const int DEFAULT_PROJECT_FILE_SYMBOL_BYTES = 2048;

			public static int MaxNumPG { get; private set; }


			public static int MaxNumFB { get; private set; }


			public static int MaxNestFB { get; private set; }


			public static int MaxInputNumFB { get; private set; }


			public static int MaxOutputNumFB { get; private set; }


			public static int MaxPriority { get; private set; }


			public static int MaxPGName { get; private set; }


			public static int MaxFBName { get; private set; }


			public static int MaxExplanation { get; private set; }


			public static string DefaultSaveReadPath { get; private set; }

			public static string ResumeSaveReadPath { get; set; }

			public static string MasterFBPath { get; private set; }
			
			public static int MaxProgramInOutNo { get; private set; }


			public static int GroupingNumStepNo { get; private set; }


			public static int GroupingNumPriority { get; private set; }

			public static int StepNoAssignMode { get; private set; }
			
			public static int DefaultStepNoView { get; private set; }

			public static int ProjectFileOpenLimitKBytes { get; private set; }

			public static int ProjectFileHeaderBytes { get; private set; }

			public static int ProjectFileSymbolBytes { get; private set; }

			/// <summary>
			/// Recomputed on every access from Common.GetAppDefaultDocument() and MasterFBPath;
			/// with the default it is the "FB" folder under that document folder. If MasterFBPath
			/// is absolute, Path.Combine returns it unchanged.
			/// </summary>
			public static string MasterFBFullPath { get { return Path.Combine(Common.GetAppDefaultDocument(), MasterFBPath); } }

			/// <summary>
			/// Converts kilobytes to bytes: the default 1024 gives 1,048,576.
			/// </summary>
			public static long ProjectFileOpenLimitBytes { get { return ProjectFileOpenLimitKBytes * 1024; } }
			
			/// <summary>
			/// Reads every limit and path, then makes sure the master function-block folder exists.
			/// </summary>
			internal static void Read(CIniReadCustom reader)
			{
				MaxNumPG = reader.GetIniInt(SECTION, KEY_MAX_NUM_PG, DEFAULT_MAX_NUM_PG);
				MaxNumFB = reader.GetIniInt(SECTION, KEY_MAX_NUM_FB, DEFAULT_MAX_NUM_FB);
				MaxNestFB = reader.GetIniInt(SECTION, KEY_MAX_NEST_FB, DEFAULT_MAX_NEST_FB);
				MaxInputNumFB = reader.GetIniInt(SECTION, KEY_MAX_INPUT_NUM_FB, DEFAULT_MAX_INPUT_NUM_FB);
				MaxOutputNumFB = reader.GetIniInt(SECTION, KEY_MAX_OUTPUT_NUM_FB, DEFAULT_MAX_OUTPUT_NUM_FB);
				MaxPriority = reader.GetIniInt(SECTION, KEY_MAX_PRIORITY, DEFAULT_MAX_PRIORITY);
				MaxPGName = reader.GetIniInt(SECTION, KEY_MAX_PG_NAME, DEFAULT_MAX_PG_NAME);
				MaxFBName = reader.GetIniInt(SECTION, KEY_MAX_FB_NAME, DEFAULT_MAX_FB_NAME);
				MaxExplanation = reader.GetIniInt(SECTION, KEY_MAX_EXPLANATION, DEFAULT_MAX_EXPLANATION);
				// The "DATA" default is relative; GetSaveReadPath resolves it under the startup
				// folder.
				DefaultSaveReadPath = reader.GetIniString(SECTION, KEY_DEFAULT_SAVE_READ_PATH, DEFAULT_DEFAULT_SAVE_READ_PATH);
				// The empty default makes GetSaveReadPath skip both resume attempts and go
				// straight to DefaultSaveReadPath.
				ResumeSaveReadPath = reader.GetIniString(SECTION, KEY_RESUME_SAVE_READ_PATH, DEFAULT_RESUME_SAVE_READ_PATH);
				MasterFBPath = reader.GetIniString(SECTION, KEY_MASTER_FB_PATH, DEFAULT_MASTER_FB_PATH);
				MaxProgramInOutNo = reader.GetIniInt(SECTION, KEY_MAX_PROGRAM_IN_OUT_NO, DEFAULT_MAX_PROGRAM_IN_OUT_NO);
				GroupingNumStepNo = reader.GetIniInt(SECTION, KEY_GROUPING_NUM_STEP_NO, DEFAULT_GROUPING_NUM_STEP_NO);
				GroupingNumPriority = reader.GetIniInt(SECTION, KEY_GROUPING_NUM_PRIORITY, DEFAULT_GROUPING_NUM_PRIORITY);
				StepNoAssignMode = reader.GetIniInt(SECTION, KEY_STEP_NO_ASSIGN_MODE, DEFAULT_STEP_NO_ASSIGN_MODE );
				DefaultStepNoView = reader.GetIniInt(SECTION, KEY_DEFAULT_STEP_NO_VIEW, DEFAULT_DEFAULT_STEP_NO_VIEW);
				ProjectFileOpenLimitKBytes = reader.GetIniInt(SECTION, KEY_PROJECT_FILE_OPEN_LIMIT_K_BYTES, DEFAULT_PROJECT_FILE_OPEN_LIMIT_K_BYTES);
				ProjectFileHeaderBytes = reader.GetIniInt(SECTION, KEY_PROJECT_FILE_HEADER_BYTES, DEFAULT_PROJECT_FILE_HEADER_BYTES);
				ProjectFileSymbolBytes = reader.GetIniInt(SECTION, KEY_PROJECT_FILE_SYMBOL_BYTES, DEFAULT_PROJECT_FILE_SYMBOL_BYTES);

				// Creation failures are caught and ignored, so Read completes even when the folder
				// cannot be made; code using MasterFBFullPath later may still find it absent.
				if(!Directory.Exists(MasterFBFullPath))
				{
					try
					{
						System.IO.Directory.CreateDirectory(MasterFBFullPath);
					}
					catch
					{
						
					}
				}
			}

			/// <summary>
			/// Joins the master FB folder with "&lt;name&gt;.&lt;extension&gt;", where the
			/// extension comes from CustomizableLogicFunc.GetExtention for the file type. A block
			/// named "Timer" therefore maps to a "Timer." file with that extension in
			/// MasterFBFullPath.
			/// </summary>
			public static string GetMasterFBFilePath(string strFunctionBlockName, CustomizableLogicDef.FileTypes eFileType)
			{
				return Path.Combine(MasterFBFullPath, string.Format("{0}.{1}", strFunctionBlockName, CustomizableLogicFunc.GetExtention(eFileType)));
			}

			/// <summary>
			/// Returns the first existing folder from this list: ResumeSaveReadPath as given,
			/// ResumeSaveReadPath under the startup folder, and DefaultSaveReadPath under the
			/// startup folder. If none exists, the startup folder itself is returned without a
			/// check. Example: a resume value "Projects" that is missing relative to the current
			/// directory but present under the startup folder wins on the second try. If both
			/// resume tries fail, strRet stays empty, Directory.Exists("") is false, and the
			/// startup "DATA" folder is tried next.
			/// </summary>
			public static string GetSaveReadPath()
			{
				string strRet = String.Empty;
				if(!String.IsNullOrEmpty(ResumeSaveReadPath))
				{
					if(!TryGetDirectoryPath(ResumeSaveReadPath, out strRet))
					{
						TryGetDirectoryPath(Path.Combine(Application.StartupPath, ResumeSaveReadPath), out strRet);
					}
				}
				if(!Directory.Exists(strRet))
				{
					if( !TryGetDirectoryPath(Path.Combine(Application.StartupPath, DefaultSaveReadPath), out strRet) )
					{
						strRet = Application.StartupPath;
					}
				}

				return strRet;
			}

			/// <summary>
			/// Keeps only the folder part of the chosen file, e.g. "C:\work\a.prj" stores
			/// "C:\work". It is saved in memory and in the ini, so the next GetSaveReadPath starts
			/// there.
			/// </summary>
			public static void UpdateResumeSaveReadPath(string strFilePath)
			{
				ResumeSaveReadPath = Path.GetDirectoryName(strFilePath);
				CustomizableLogicIni.GetIniReader().SetIniString(SECTION, KEY_RESUME_SAVE_READ_PATH, ResumeSaveReadPath);
			}

			/// <summary>
			/// Only a stored value of 1 returns true; 0 and every other value return false.
			/// </summary>
			public static bool IsDefaultStepNoView()
			{
				return DefaultStepNoView == 1;
			}

			/// <summary>
			/// Sets strRet to the path when the directory exists and to an empty string otherwise,
			/// so the caller can test either the return value or strRet.
			/// </summary>
			private static bool TryGetDirectoryPath(string strPath, out string strRet)
			{
				bool Ret = false;
				if(Directory.Exists(strPath))
				{
					strRet = strPath;
					Ret = true;
				}
				else
				{
					strRet = string.Empty;
				}
				return Ret;
			}
		}
		/// <summary>
		/// Drawing settings for the logic canvas: grid, lines, colours, canvas size, zoom limits,
		/// undo depth and fonts. Fonts are kept per language. Read fills both the ja_jp and en
		/// entries, and the Get*Font methods pick one by CustomizableLogicIni.Language.
		/// </summary>
		public static class LAYOUT
		{
			private const string SECTION = "LAYOUT";
			private const string KEY_MAX_TAB = "MaxTab";
			private const string KEY_GRID_LENGTH = "GridLength";
			private const string KEY_GRID_LINE_RGB = "GridLineRGB";
			private const string KEY_LINE_WIDTH = "LineWidth";
			private const string KEY_LINE_RGB = "LineRGB";
			private const string KEY_SYMBOL_BACK_RGB = "SymbolBackRGB";
			private const string KEY_CANVAS_WIDTH = "CanvasWidth";
			private const string KEY_CANVAS_HEIGHT = "CanvasHeight";
			private const string KEY_SCALE_INCREMENT = "ScaleInc";
			private const string KEY_SCALE_MIN = "ScaleMin";
			private const string KEY_SCALE_MAX = "ScaleMax";
			private const string KEY_REDO_UNDO_COUNT = "RedoUndoCount";
			private const string KEY_STEP_CHECKED_RGB = "StepCheckedRGB";
			private const string KEY_STEP_UNCHECKED_RGB = "StepUncheckedRGB";
			private const string KEY_COMMENT_FONT_NAME_JA_JP = "CommentFontName_ja_jp";
			private const string KEY_COMMENT_FONT_SIZE_JA_JP = "CommentFontSize_ja_jp";
			private const string KEY_COMMENT_FONT_NAME_EN = "CommentFontName_en";
			private const string KEY_COMMENT_FONT_SIZE_EN = "CommentFontSize_en";
			private const string KEY_COMPARE_DIFFERENCE_RGB = "CompareDifferenceRGB";
			/// <summary>
			/// Built from an element name and a language suffix, e.g. "LogicStepNo" and "en" give
			/// "LogicStepNoFontName_en" and "LogicStepNoFontSize_en".
			/// </summary>
			private const string KEY_FONT_NAME_FORMAT = "{0}FontName_{1}";
			private const string KEY_FONT_SIZE_FORMAT = "{0}FontSize_{1}";

			private const int DEFAULT_MAX_TAB = 30;
			private const int DEFAULT_GRID_LENGTH = 10;
			static readonly Color DEFAULT_GRID_LINE_RGB = Color.FromArgb(182, 182, 182);
			private const int DEFAULT_LINE_WIDTH = 1;
			static readonly Color DEFAULT_LINE_RGB = Color.Black;
			static readonly Color DEFAULT_SYMBOL_BACK_RGB = Color.White;
			private const int DEFAULT_CANVAS_WIDTH = 9500;
			private const int DEFAULT_CANVAS_HEIGHT = 4500;
			private const int DEFAULT_SCALE_INCREMENT = 20;
			private const int DEFAULT_SCALE_MIN = 20;
			private const int DEFAULT_SCALE_MAX = 200;
			private const int DEFAULT_REDO_UNDO_COUNT = 3;
			static readonly Color DEFAULT_STEP_CHECKED_RGB = Color.Blue;
			static readonly Color DEFAULT_STEP_UNCHECKED_RGB = Color.Red;
			private const string DEFAULT_COMMENT_FONT_NAME_JA_JP = "MS UI Gothic";
			private const float DEFAULT_COMMENT_FONT_SIZE_JA_JP = 9.0f;
			private const string DEFAULT_COMMENT_FONT_NAME_EN = "MS Sans Serif";
			private const float DEFAULT_COMMENT_FONT_SIZE_EN = 9.0f;
			static readonly Color DEFAULT_COMPARE_DIFFERENCE_RGB = Color.LightPink;

			public static int MaxTab { get; private set; }
			
			public static int GridLength { get; private set; }
			
			public static Color GridLineRGB { get; private set; }
			
			public static int LineWidth { get; private set; }

			public static Color LineRGB { get; private set; }

			public static Color SymbolBackRGB { get; private set; }
			
			public static int CanvasWidth { get; private set; }
			
			public static int CanvasHeight { get; private set; }

			public static int ScaleIncrement { get; private set; }

			public static int ScaleMin { get; private set; }

			public static int ScaleMax { get; private set; }
			
			public static int RedoUndoCount { get; private set; }
			
			public static Color StepCheckedRGB { get; private set; }
			
			public static Color StepUncheckedRGB { get; private set; }

			public static CustomizableLogicLanguageDictionary<CustomizableLogicFontManager> CommentFont { get; private set; }
			
			public static CustomizableLogicLanguageDictionary<CustomizableLogicFontManager> InOutSignalNameFont { get; private set; }
			
			public static CustomizableLogicLanguageDictionary<CustomizableLogicFontManager> InOutMonitorValueFont { get; private set; }
			
			public static CustomizableLogicLanguageDictionary<CustomizableLogicFontManager> LogicStepNoFont { get; private set; }
			
			public static CustomizableLogicLanguageDictionary<CustomizableLogicFontManager> LogicMonitorValueFont { get; private set; }
			
			public static CustomizableLogicLanguageDictionary<CustomizableLogicFontManager> LayoutFbNameFont { get; private set; }
			
			public static CustomizableLogicLanguageDictionary<CustomizableLogicFontManager> ToolBoxFbNameFont { get; private set; }
			
			public static CustomizableLogicLanguageDictionary<CustomizableLogicFontManager> FbStepNoFont { get; private set; }
			
			public static CustomizableLogicLanguageDictionary<CustomizableLogicFontManager> FbMonitorValueFont { get; private set; }
			
			public static Color CompareDifferenceRGB { get; private set; }

			/// <summary>
			/// The font dictionaries are created once. Read replaces their entries with new
			/// CustomizableLogicFontManager objects on every call, so a manager fetched before a
			/// reload keeps the old values.
			/// </summary>
			static LAYOUT()
			{
				CommentFont = new CustomizableLogicLanguageDictionary<CustomizableLogicFontManager>();
				InOutSignalNameFont = new CustomizableLogicLanguageDictionary<CustomizableLogicFontManager>();
				InOutMonitorValueFont = new CustomizableLogicLanguageDictionary<CustomizableLogicFontManager>();
				LogicStepNoFont = new CustomizableLogicLanguageDictionary<CustomizableLogicFontManager>();
				LogicMonitorValueFont = new CustomizableLogicLanguageDictionary<CustomizableLogicFontManager>();
				LayoutFbNameFont = new CustomizableLogicLanguageDictionary<CustomizableLogicFontManager>();
				ToolBoxFbNameFont = new CustomizableLogicLanguageDictionary<CustomizableLogicFontManager>();
				FbStepNoFont = new CustomizableLogicLanguageDictionary<CustomizableLogicFontManager>();
				FbMonitorValueFont = new CustomizableLogicLanguageDictionary<CustomizableLogicFontManager>();
			}

			internal static void Read(CIniReadCustom reader)
			{
				MaxTab = reader.GetIniInt(SECTION, KEY_MAX_TAB, DEFAULT_MAX_TAB);
				GridLength = reader.GetIniInt(SECTION, KEY_GRID_LENGTH, DEFAULT_GRID_LENGTH);
				GridLineRGB = reader.GetIniColor(SECTION, KEY_GRID_LINE_RGB, DEFAULT_GRID_LINE_RGB);
				LineWidth = reader.GetIniInt(SECTION, KEY_LINE_WIDTH, DEFAULT_LINE_WIDTH);
				LineRGB = reader.GetIniColor(SECTION, KEY_LINE_RGB, DEFAULT_LINE_RGB);
				SymbolBackRGB = reader.GetIniColor(SECTION, KEY_SYMBOL_BACK_RGB, DEFAULT_SYMBOL_BACK_RGB);
				CanvasWidth = reader.GetIniInt(SECTION, KEY_CANVAS_WIDTH, DEFAULT_CANVAS_WIDTH);
				CanvasHeight = reader.GetIniInt(SECTION, KEY_CANVAS_HEIGHT, DEFAULT_CANVAS_HEIGHT);
				ScaleIncrement = reader.GetIniInt(SECTION, KEY_SCALE_INCREMENT, DEFAULT_SCALE_INCREMENT);
				ScaleMin = reader.GetIniInt(SECTION, KEY_SCALE_MIN, DEFAULT_SCALE_MIN);
				ScaleMax = reader.GetIniInt(SECTION, KEY_SCALE_MAX, DEFAULT_SCALE_MAX);
				RedoUndoCount = reader.GetIniInt(SECTION, KEY_REDO_UNDO_COUNT, DEFAULT_REDO_UNDO_COUNT);
				StepCheckedRGB = reader.GetIniColor(SECTION, KEY_STEP_CHECKED_RGB, DEFAULT_STEP_CHECKED_RGB);
				StepUncheckedRGB = reader.GetIniColor(SECTION, KEY_STEP_UNCHECKED_RGB, DEFAULT_STEP_UNCHECKED_RGB);
				// The comment font uses fixed keys with named default fonts and size 9 for each
				// language. The other fonts go through ReadFont, whose fallbacks are an empty name
				// and size 0.
				CommentFont[CustomizableLogicDef.Languages.ja_jp] = new CustomizableLogicFontManager();
				CommentFont[CustomizableLogicDef.Languages.ja_jp].FontName = reader.GetIniString(SECTION, KEY_COMMENT_FONT_NAME_JA_JP, DEFAULT_COMMENT_FONT_NAME_JA_JP);
				// The size is read as a string and parsed with ConversionFunc.parse<float>, with
				// 9.0 passed as the fallback.
				CommentFont[CustomizableLogicDef.Languages.ja_jp].FontSize = ConversionFunc.parse<float>(reader.GetIniString(SECTION, KEY_COMMENT_FONT_SIZE_JA_JP), DEFAULT_COMMENT_FONT_SIZE_JA_JP);
				CommentFont[CustomizableLogicDef.Languages.en] = new CustomizableLogicFontManager();
				CommentFont[CustomizableLogicDef.Languages.en].FontName = reader.GetIniString(SECTION, KEY_COMMENT_FONT_NAME_EN, DEFAULT_COMMENT_FONT_NAME_EN);
				CommentFont[CustomizableLogicDef.Languages.en].FontSize = ConversionFunc.parse<float>(reader.GetIniString(SECTION, KEY_COMMENT_FONT_SIZE_EN), DEFAULT_COMMENT_FONT_SIZE_EN);
				CompareDifferenceRGB = reader.GetIniColor(SECTION, KEY_COMPARE_DIFFERENCE_RGB, DEFAULT_COMPARE_DIFFERENCE_RGB);
				ReadFont(InOutSignalNameFont, reader, "InOutSignalName");
				ReadFont(InOutMonitorValueFont, reader, "InOutMonitorValue");
				ReadFont(LogicStepNoFont, reader, "LogicStepNo");
				ReadFont(LogicMonitorValueFont, reader, "LogicMonitorValue");
				ReadFont(LayoutFbNameFont, reader, "LayoutFbName");
				ReadFont(ToolBoxFbNameFont, reader, "ToolBoxFbName");
				ReadFont(FbStepNoFont, reader, "FbStepNo");
				ReadFont(FbMonitorValueFont, reader, "FbMonitorValue");
			}
			
			/// <summary>
			/// With the defaults this is 9500 by 4500.
			/// </summary>
			public static Size GetCanvasSize()
			{
				return new Size(CanvasWidth, CanvasHeight);
			}
			
			/// <summary>
			/// Returns the entry for the current Language; Read fills only ja_jp and en, and
			/// EnsureRead only ever sets one of those two.
			/// </summary>
			public static CustomizableLogicFontManager GetCommentFont()
			{
				return CommentFont[CustomizableLogicIni.Language];
			}
			
			public static CustomizableLogicFontManager GetInOutSignalNameFont()
			{
				return InOutSignalNameFont[CustomizableLogicIni.Language];
			}
			
			public static CustomizableLogicFontManager GetInOutMonitorValueFont()
			{
				return InOutMonitorValueFont[CustomizableLogicIni.Language];
			}
			
			public static CustomizableLogicFontManager GetLogicStepNoFont()
			{
				return LogicStepNoFont[CustomizableLogicIni.Language];
			}
			
			public static CustomizableLogicFontManager GetLogicMonitorValueFont()
			{
				return LogicMonitorValueFont[CustomizableLogicIni.Language];
			}
			
			public static CustomizableLogicFontManager GetLayoutFbNameFont()
			{
				return LayoutFbNameFont[CustomizableLogicIni.Language];
			}
			
			public static CustomizableLogicFontManager GetToolBoxFbNameFont()
			{
				return ToolBoxFbNameFont[CustomizableLogicIni.Language];
			}
			
			public static CustomizableLogicFontManager GetFbStepNoFont()
			{
				return FbStepNoFont[CustomizableLogicIni.Language];
			}
			
			public static CustomizableLogicFontManager GetFbMonitorValueFont()
			{
				return FbMonitorValueFont[CustomizableLogicIni.Language];
			}

			/// <summary>
			/// Writes back only the comment font size, and only for the current language. ja_jp
			/// uses CommentFontSize_ja_jp, en uses CommentFontSize_en, and any other Language value
			/// writes nothing. The size is written as float.ToString() in the current culture.
			/// </summary>
			public static void SaveFontSize()
			{
				CIniReadCustom aReader = CustomizableLogicIni.GetIniReader();
				switch (CustomizableLogicIni.Language)
				{
					case CustomizableLogicDef.Languages.ja_jp:
						aReader.SetIniString(SECTION, LAYOUT.KEY_COMMENT_FONT_SIZE_JA_JP, LAYOUT.GetCommentFont().FontSize.ToString());
						break;
					case CustomizableLogicDef.Languages.en:
						aReader.SetIniString(SECTION, LAYOUT.KEY_COMMENT_FONT_SIZE_EN, LAYOUT.GetCommentFont().FontSize.ToString());
						break;
				}
			}

			/// <summary>
			/// Creates fresh managers for ja_jp and en and fills each one from the keys with the
			/// matching language suffix.
			/// </summary>
			private static void ReadFont(CustomizableLogicLanguageDictionary<CustomizableLogicFontManager> fontMngDictionary , CIniReadCustom reader , string strFont)
			{
				fontMngDictionary[CustomizableLogicDef.Languages.ja_jp] = new CustomizableLogicFontManager();
				ReadFont(fontMngDictionary[CustomizableLogicDef.Languages.ja_jp], reader, strFont, "ja_jp");
				fontMngDictionary[CustomizableLogicDef.Languages.en] = new CustomizableLogicFontManager();
				ReadFont(fontMngDictionary[CustomizableLogicDef.Languages.en], reader, strFont, "en");
			}
			private static void ReadFont(CustomizableLogicFontManager fontMng , CIniReadCustom reader , string strFont , string strLanguage)
			{
				// The name has an empty string and the size has 0 passed as fallbacks; there are
				// no per-font defaults here.
				fontMng.FontName = reader.GetIniString(SECTION, string.Format(CustomizableLogicIni.LAYOUT.KEY_FONT_NAME_FORMAT, strFont, strLanguage), string.Empty);
				fontMng.FontSize = ConversionFunc.parse<float>(reader.GetIniString(SECTION, string.Format(CustomizableLogicIni.LAYOUT.KEY_FONT_SIZE_FORMAT, strFont, strLanguage)), 0f);
			}
		}
		/// <summary>
		/// Paths of the picture files for the input/output and branch symbols, each read from the
		/// IMAGE section with a default relative path under CstmLogic\LogicPic. Nothing here joins
		/// them to a base folder, so the code that loads them decides what they are relative to.
		/// </summary>
		public static class IMAGE
		{
			private const string SECTION = "IMAGE";
			private const string KEY_INOUT_IN = "InOut_In";
			private const string KEY_INOUT_OUT = "InOut_Out";
			private const string KEY_INOUT_LINK_PROGRAM_IN = "InOut_LinkProgramIn";
			private const string KEY_INOUT_LINK_PROGRAM_OUT = "InOut_LinkProgramOut";
			private const string KEY_INOUT_LINK_FB_IN = "InOut_LinkFbIn";
			private const string KEY_INOUT_LINK_FB_OUT = "InOut_LinkFbOut";
			private const string KEY_BRANCH_UR = "Branch_UR";
			private const string KEY_BRANCH_DR = "Branch_DR";
			private const string KEY_BRANCH_UDR = "Branch_UDR";

			private const string DEFAULT_INOUT_IN = @"CstmLogic\LogicPic\InOut\01_IN.gif";
			private const string DEFAULT_INOUT_OUT = @"CstmLogic\LogicPic\InOut\02_OUT.gif";
			private const string DEFAULT_INOUT_LINK_PROGRAM_IN = @"CstmLogic\LogicPic\InOut\03_TAB_IN.gif";
			private const string DEFAULT_INOUT_LINK_PROGRAM_OUT = @"CstmLogic\LogicPic\InOut\04_TAB_OUT.gif";
			private const string DEFAULT_INOUT_LINK_FB_IN = @"CstmLogic\LogicPic\InOut\05_LINK_FB_IN.gif";
			private const string DEFAULT_INOUT_LINK_FB_OUT = @"CstmLogic\LogicPic\InOut\06_LINK_FB_OUT.gif";
			private const string DEFAULT_BRANCH_UR = @"CstmLogic\LogicPic\Branch\01_UR.gif";
			private const string DEFAULT_BRANCH_DR = @"CstmLogic\LogicPic\Branch\02_DR.gif";
			private const string DEFAULT_BRANCH_UDR = @"CstmLogic\LogicPic\Branch\03_UDR.gif";

			public static string InOut_In { get; private set; }
			public static string InOut_Out { get; private set; }
			public static string InOut_LinkProgramIn { get; private set; }
			public static string InOut_LinkProgramOut { get; private set; }
			public static string InOut_LinkFbIn { get; private set; }
			public static string InOut_LinkFbOut { get; private set; }
			public static string Branch_UR { get; private set; }
			public static string Branch_DR { get; private set; }
			public static string Branch_UDR { get; private set; }

			internal static void Read(CIniReadCustom reader)
			{
				InOut_In = reader.GetIniString(SECTION, KEY_INOUT_IN, DEFAULT_INOUT_IN);
				InOut_Out = reader.GetIniString(SECTION, KEY_INOUT_OUT, DEFAULT_INOUT_OUT);
				InOut_LinkProgramIn = reader.GetIniString(SECTION, KEY_INOUT_LINK_PROGRAM_IN, DEFAULT_INOUT_LINK_PROGRAM_IN);
				InOut_LinkProgramOut = reader.GetIniString(SECTION, KEY_INOUT_LINK_PROGRAM_OUT, DEFAULT_INOUT_LINK_PROGRAM_OUT);
				InOut_LinkFbIn = reader.GetIniString(SECTION, KEY_INOUT_LINK_FB_IN, DEFAULT_INOUT_LINK_FB_IN);
				InOut_LinkFbOut = reader.GetIniString(SECTION, KEY_INOUT_LINK_FB_OUT, DEFAULT_INOUT_LINK_FB_OUT);
				Branch_UR = reader.GetIniString(SECTION, KEY_BRANCH_UR, DEFAULT_BRANCH_UR);
				Branch_DR = reader.GetIniString(SECTION, KEY_BRANCH_DR, DEFAULT_BRANCH_DR);
				Branch_UDR = reader.GetIniString(SECTION, KEY_BRANCH_UDR, DEFAULT_BRANCH_UDR);
			}
		}
		/// <summary>
		/// Names the signal definition files for each language: one folder plus four xml file
		/// names, for both ja_jp and en. The getters join the startup folder, the folder for the
		/// current Language, and the file name. With the defaults and Language en,
		/// GetStepFunctionFilePath gives the startup folder plus "CstmLogic\StepFunction_en.xml".
		/// </summary>
		public static class SIGNALINF
		{
			private const string SECTION = "SIGNALINF";
			private const string KEY_SIGNAL_FILE_PATH_JA_JP = "SignalFilePath_ja_jp";
			private const string KEY_STEP_FUNCTION_DIGITAL_JA_JP = "StepFunction_ja_jp";
			private const string KEY_STEP_INPUT_JA_JP = "StepInput_ja_jp";
			private const string KEY_OUTPUT_OPERATION_JA_JP = "OutputOperation_ja_jp";
			private const string KEY_OUTPUT_FUNCTION_JA_JP = "OutputFunction_ja_jp";
			private const string KEY_SIGNAL_FILE_PATH_EN = "SignalFilePath_en";
			private const string KEY_STEP_FUNCTION_DIGITAL_EN = "StepFunction_en";
			private const string KEY_STEP_INPUT_EN = "StepInput_en";
			private const string KEY_OUTPUT_OPERATION_EN = "OutputOperation_en";
			private const string KEY_OUTPUT_FUNCTION_EN = "OutputFunction_en";
			
			private const string DEFAULT_SIGNAL_FILE_PATH_JA_JP = @"CstmLogic";
			private const string DEFAULT_STEP_FUNCTION_JA_JP = "StepFunction_ja_jp.xml";
			private const string DEFAULT_STEP_INPUT_JA_JP = "StepInput_ja_jp.xml";
			private const string DEFAULT_OUTPUT_OPERATION_JA_JP = "OutputOperation_ja_jp.xml";
			private const string DEFAULT_OUTPUT_FUNCTION_JA_JP = "OutputFunction_ja_jp.xml";
			private const string DEFAULT_SIGNAL_FILE_PATH_EN = @"CstmLogic";
			private const string DEFAULT_STEP_FUNCTION_EN = "StepFunction_en.xml";
			private const string DEFAULT_STEP_INPUT_EN = "StepInput_en.xml";
			private const string DEFAULT_OUTPUT_OPERATION_EN = "OutputOperation_en.xml";
			private const string DEFAULT_OUTPUT_FUNCTION_EN = "OutputFunction_en.xml";

			public static CustomizableLogicLanguageDictionary<string> SignalFilePath { get; private set; }
			public static CustomizableLogicLanguageDictionary<string> StepFunction { get; private set; }
			public static CustomizableLogicLanguageDictionary<string> StepInput { get; private set; }
			public static CustomizableLogicLanguageDictionary<string> OutputOperation { get; private set; }
			public static CustomizableLogicLanguageDictionary<string> OutputFunction { get; private set; }

			static SIGNALINF()
			{
				SignalFilePath = new CustomizableLogicLanguageDictionary<string>();
				StepFunction = new CustomizableLogicLanguageDictionary<string>();
				StepInput = new CustomizableLogicLanguageDictionary<string>();
				OutputOperation = new CustomizableLogicLanguageDictionary<string>();
				OutputFunction = new CustomizableLogicLanguageDictionary<string>();
			}

			internal static void Read(CIniReadCustom reader)
			{
				SignalFilePath[CustomizableLogicDef.Languages.ja_jp] = reader.GetIniString(SECTION, KEY_SIGNAL_FILE_PATH_JA_JP, DEFAULT_SIGNAL_FILE_PATH_JA_JP);
				SignalFilePath[CustomizableLogicDef.Languages.en] = reader.GetIniString(SECTION, KEY_SIGNAL_FILE_PATH_EN, DEFAULT_SIGNAL_FILE_PATH_EN);
				StepFunction[CustomizableLogicDef.Languages.ja_jp] = reader.GetIniString(SECTION, KEY_STEP_FUNCTION_DIGITAL_JA_JP, DEFAULT_STEP_FUNCTION_JA_JP);
				StepFunction[CustomizableLogicDef.Languages.en] = reader.GetIniString(SECTION, KEY_STEP_FUNCTION_DIGITAL_EN, DEFAULT_STEP_FUNCTION_EN);
				StepInput[CustomizableLogicDef.Languages.ja_jp] = reader.GetIniString(SECTION, KEY_STEP_INPUT_JA_JP, DEFAULT_STEP_INPUT_JA_JP);
				StepInput[CustomizableLogicDef.Languages.en] = reader.GetIniString(SECTION, KEY_STEP_INPUT_EN, DEFAULT_STEP_INPUT_EN);
				OutputOperation[CustomizableLogicDef.Languages.ja_jp] = reader.GetIniString(SECTION, KEY_OUTPUT_OPERATION_JA_JP, DEFAULT_OUTPUT_OPERATION_JA_JP);
				OutputOperation[CustomizableLogicDef.Languages.en] = reader.GetIniString(SECTION, KEY_OUTPUT_OPERATION_EN, DEFAULT_OUTPUT_OPERATION_EN);
				OutputFunction[CustomizableLogicDef.Languages.ja_jp] = reader.GetIniString(SECTION, KEY_OUTPUT_FUNCTION_JA_JP, DEFAULT_OUTPUT_FUNCTION_JA_JP);
				OutputFunction[CustomizableLogicDef.Languages.en] = reader.GetIniString(SECTION, KEY_OUTPUT_FUNCTION_EN, DEFAULT_OUTPUT_FUNCTION_EN);
			}
			
			public static string GetSignalFilePath()
			{
				// If the configured folder is absolute, Path.Combine returns it as is and the
				// startup folder is ignored.
				return Path.Combine(Application.StartupPath, SignalFilePath[CustomizableLogicIni.Language]);
			}
			
			public static string GetStepFunctionFilePath()
			{
				return Path.Combine(GetSignalFilePath(), StepFunction[CustomizableLogicIni.Language]);
			}
			
			public static string GetStepInputFilePath()
			{
				return Path.Combine(GetSignalFilePath(), StepInput[CustomizableLogicIni.Language]);
			}
			
			public static string GetOutputFunctionFilePath()
			{
				return Path.Combine(GetSignalFilePath(), OutputFunction[CustomizableLogicIni.Language]);
			}
			
			public static string GetOutputOperationFilePath()
			{
				return Path.Combine(GetSignalFilePath(), OutputOperation[CustomizableLogicIni.Language]);
			}
		}
		/// <summary>
		/// Monitor limits, colours and update wait. The title colours are stored in BoolDictionary
		/// pairs: key false holds the colour from the Normal key and key true the colour from the
		/// Blink key.
		/// </summary>
		public static class MONITOR
		{
			private const string SECTION = "MONITOR";
			private const string KEY_MAX_MONITOR_SYMBOL = "MaxMonitorSymbol";
			private const string KEY_MAX_TRACE_SYMBOL = "MaxTraceSymbol";
			private const string KEY_TITLE_FORE_COLOR_NORMAL_RGB = "TitleForeColorNormalRGB";
			private const string KEY_TITLE_FORE_COLOR_BLINK_RGB = "TitleForeColorBlinkRGB";
			private const string KEY_TITLE_BACK_COLOR_NORMAL_RGB = "TitleBackColorNormalRGB";
			private const string KEY_TITLE_BACK_COLOR_BLINK_RGB = "TitleBackColorBlinkRGB";
			private const string KEY_MONITOR_VALUE_RGB = "MonitorValueRGB";
			private const string KEY_MONITOR_UPDATE_WAIT = "MonitorValueUpdateWait";

			private const int DEFAULT_MAX_MONITOR_SYMBOL = 100;
			private const int DEFAULT_MAX_TRACE_SYMBOL = 10;
			static readonly Color DEFAULT_TITLE_FORE_COLOR_NORMAL_RGB = Color.Black;
			static readonly Color DEFAULT_TITLE_FORE_COLOR_BLINK_RGB = Color.White;
			static readonly Color DEFAULT_TITLE_BACK_COLOR_NORMAL_RGB = Color.LightPink;
			static readonly Color DEFAULT_TITLE_BACK_COLOR_BLINK_RGB = Color.Magenta;
			static readonly Color DEFAULT_MONITOR_VALUE_RGB = Color.Blue;
			private const int DEFAULT_MONITOR_UPDATE_WAIT = 1;

			public static int MaxMonitorSymbol { get; private set; }
			public static int MaxTraceSymbol { get; private set; }
			public static CommonParts.BoolDictionary<Color> TitleForeColorRGB { get; private set; }
			public static CommonParts.BoolDictionary<Color> TitleBackColorRGB { get; private set; }
			public static Color MonitorValueRGB { get; private set; }
			public static int MonitorValueUpdateWait { get; private set; }

			static MONITOR()
			{
				TitleForeColorRGB = new CommonParts.BoolDictionary<Color>();
				TitleBackColorRGB = new CommonParts.BoolDictionary<Color>();
			}

			internal static void Read(CIniReadCustom reader)
			{
				MaxMonitorSymbol = reader.GetIniInt(SECTION, KEY_MAX_MONITOR_SYMBOL, DEFAULT_MAX_MONITOR_SYMBOL);
				MaxTraceSymbol = reader.GetIniInt(SECTION, KEY_MAX_TRACE_SYMBOL, DEFAULT_MAX_TRACE_SYMBOL);
				TitleForeColorRGB[false] = reader.GetIniColor(SECTION, KEY_TITLE_FORE_COLOR_NORMAL_RGB, DEFAULT_TITLE_FORE_COLOR_NORMAL_RGB);
				TitleForeColorRGB[true] = reader.GetIniColor(SECTION, KEY_TITLE_FORE_COLOR_BLINK_RGB, DEFAULT_TITLE_FORE_COLOR_BLINK_RGB);
				TitleBackColorRGB[false] = reader.GetIniColor(SECTION, KEY_TITLE_BACK_COLOR_NORMAL_RGB, DEFAULT_TITLE_BACK_COLOR_NORMAL_RGB);
				TitleBackColorRGB[true] = reader.GetIniColor(SECTION, KEY_TITLE_BACK_COLOR_BLINK_RGB, DEFAULT_TITLE_BACK_COLOR_BLINK_RGB);
				MonitorValueRGB = reader.GetIniColor(SECTION, KEY_MONITOR_VALUE_RGB, DEFAULT_MONITOR_VALUE_RGB);
				MonitorValueUpdateWait = reader.GetIniInt(SECTION, KEY_MONITOR_UPDATE_WAIT, DEFAULT_MONITOR_UPDATE_WAIT);
			}
		}
		/// <summary>
		/// Three log levels from the LOG section, each with 0 passed as the fallback.
		/// </summary>
		public static class LOG
		{
			private const string SECTION = "LOG";
			private const string KEY_WARNING_LEVEL = "WarningLevel";
			private const string KEY_INFORMATION_LEVEL = "InformationLevel";
			private const string KEY_DEBUG_LEVEL = "DebugLevel";

			private const int DEFAULT_MAX_WARNING_LEVEL = 0;
			private const int DEFAULT_INFORMATION_LEVEL = 0;
			private const int DEFAULT_DEBUG_LEVEL = 0;

			
			public static int WarningLevel { get; private set; }
			
			public static int InformationLevel { get; private set; }
			
			public static int DebugLevel { get; private set; }

			internal static void Read(CIniReadCustom reader)
			{
				WarningLevel = reader.GetIniInt(SECTION, KEY_WARNING_LEVEL, DEFAULT_MAX_WARNING_LEVEL);
				InformationLevel = reader.GetIniInt(SECTION, KEY_INFORMATION_LEVEL, DEFAULT_INFORMATION_LEVEL);
				DebugLevel = reader.GetIniInt(SECTION, KEY_DEBUG_LEVEL, DEFAULT_DEBUG_LEVEL);
			}
		}


		/// <summary>
		/// Keeps the selected version for each loader model index, plus the region settings. The
		/// model count and region data come from XLoader.ini in the startup folder. Selected
		/// versions come from the FUNCCODESETVERSION section of the main ini, and
		/// SetSelectedVersion writes them back there.
		/// </summary>
		public static class FUNCCODESETVERSION
		{
			private const string SECTION = "FUNCCODESETVERSION";

			private const string REGION_SEC = "Region";
			private const string REGION_KEY_SEL = "Select";
			private const string REGION_KEY_SPECCOUNT = "NumOfRegion";
			private const string REGION_KEY_SPECBASE = "RegionSpec";

			private const string KEY_SELECTED_VERSION_FORMAT = "SelectedVersion{0}";

			/// <summary>
			/// Keyed by model index 0 to NumofKisyuInf-1; it holds only indexes whose stored text
			/// parsed as a UInt16.
			/// </summary>
			private static Dictionary<UInt16, UInt16> m_versionDictionary = new Dictionary<ushort, ushort>();

			/// <summary>
			/// Region selection from XLoader.ini, with 0 passed as the fallback.
			/// </summary>
			private static int m_NowRegion = 0;
			private static List<String> m_RegionSpecList = new List<string>();

			internal static void Read(CIniReadCustom reader)
			{
				// A second reader on XLoader.ini, separate from the reader passed in; the passed
				// reader supplies only the SelectedVersion keys.
				CIniReadCustom reader_xLoaderIni = new CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, "XLoader.ini"));

				int iMaxKisyuEnum = reader_xLoaderIni.GetIniInt("KISYUINF", "NumofKisyuInf", 0);
				for (int iCount = 0; iCount < iMaxKisyuEnum; iCount++)
				{
					UInt16 usWork = 0;
					// Text that is not a valid UInt16 (empty, negative, above 65535) fails
					// TryParse, so that index is left out and TryGetSelectedVersion returns false
					// for it. Example: "SelectedVersion3" = "2" stores 3 -> 2.
					if (UInt16.TryParse(reader.GetIniString(SECTION, string.Format(KEY_SELECTED_VERSION_FORMAT, iCount)
						), out usWork))
						m_versionDictionary[(ushort)iCount] = usWork;
				}

				m_NowRegion = reader_xLoaderIni.GetIniInt(REGION_SEC,
							  REGION_KEY_SEL,
							  0);

				// Cleared before refilling, so after each Read the list holds only the current
				// file's entries. The keys RegionSpec0 to RegionSpec{n-1} are added in that order,
				// so each list index equals the number in its key.
				m_RegionSpecList.Clear();
				int iMaxCount= reader_xLoaderIni.GetIniInt(REGION_SEC,
							 REGION_KEY_SPECCOUNT,
							 0);
				for (int iCount = 0; iCount < iMaxCount; iCount++)
				{
					string work1 = string.Format("{0}{1}", REGION_KEY_SPECBASE, iCount.ToString()),
						   work2 = reader_xLoaderIni.GetIniString(REGION_SEC,
						   						 			      work1);

					m_RegionSpecList.Add(work2);
				}
			}



			/// <summary>
			/// Looks up by the same UInt16 key that Read stored, which is the SelectedVersion
			/// index.
			/// </summary>
			public static bool TryGetSelectedVersion(UInt16 usLoaderKisyuCode, out UInt16 usVersion)
			{
				return m_versionDictionary.TryGetValue(usLoaderKisyuCode, out usVersion);
			}

			/// <summary>
			/// Updates memory first and then the ini under "SelectedVersion{key}"; key 3 with
			/// version 2 writes SelectedVersion3=2.
			/// </summary>
			public static void SetSelectedVersion(UInt16 usLoaderKisyuCode, UInt16 usVersion)
			{
				m_versionDictionary[usLoaderKisyuCode] = usVersion;
				CustomizableLogicIni.GetIniReader().SetIniString(SECTION, string.Format(KEY_SELECTED_VERSION_FORMAT, usLoaderKisyuCode), usVersion.ToString());
			}

			public static int GetNowRegion()
			{
				return m_NowRegion;
			}

			/// <summary>
			/// Returns the field itself, so any change a caller makes is seen by later callers
			/// until the next Read clears and refills it.
			/// </summary>
			public static List<String> GetRegionSpecList()
			{
				return m_RegionSpecList;
			}

		}

	}
}
