/*
 * Loads monitor item definitions from an INI file into an ordered list of SystemMonitorData, along
 * with display-parameter lists and a serial-number display setting. The constructor does all the
 * reading. It takes the declared counts for the system and maintenance sections, reads one entry
 * per index and skips entries whose display name is empty. It then replaces both counts with the
 * numbers actually added. System entries come first in the list and maintenance entries follow,
 * and the indexer uses that order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.IO;

using static ALRIRIO.Class.CINIread;

namespace ALRIRIO.FormSource.DriveMonitor
{
	public class SystemMonitorDataCollection : IDisposable
	{
		#region データ読込用定数定義
		/// <summary>INIファイル（システム系）のセクション名</summary>
		private const string SECTION_SYS_NAME = "SystemMonitor";
		/// <summary>INIファイル（システム系）のキー名（登録件数）</summary>
		private const string KEY_COUNT_SYS = "SystemRowCount";

		/// <summary>INIファイル（メンテ系）のセクション名</summary>
		private const string SECTION_MNT_NAME = "MaintenanceMonitor";
		/// <summary>INIファイル（メンテ系）のキー名（登録件数）</summary>
		private const string KEY_COUNT_MNT = "MaintenanceRowCount";

		/// <summary>INIファイルのキー名（CLファンクション）</summary>
		private const string KEY_FUNC = "Func{0}";
		/// <summary>INIファイルのキー名（表示項目名）</summary>
		private const string KEY_ITEM = "Item{0}";
		/// <summary>INIファイルのキー名（モード番号）</summary>
		private const string KEY_MODE = "Mode{0}";
		/// <summary>INIファイルのキー名（チェック）</summary>
		private const string KEY_CHEK = "Check{0}";
		/// <summary>INIファイルのキー名（書式）</summary>
		private const string KEY_TYPE = "DataType{0}";
		/// <summary>INIファイルのキー名（表示パラメータ番号）</summary>
		private const string KEY_LIST_TYPE = "DispListNo{0}";
		/// <summary>INIファイルのキー名（表示パラメータマスク）</summary>
		private const string KEY_LIST_MASK = "DispListMask{0}";
		/// <summary>INIファイルのキー名（表示パラメータ番号の総数）</summary>
		private const string KEY_LIST_ALLCNT = "DispListCnt";
		/// <summary>INIファイルのキー名（表示パラメータ番号ごとの項目数）</summary>
		private const string KEY_LIST_CNT = "DispList{0}Cnt";
		/// <summary>INIファイルのキー名（表示パラメータ番号ごとの項目名）</summary>
		private const string KEY_LIST_ITEM = "DispList{0}_{1}";

		/// <summary>INIファイルのキー名（シリアルNo表示フラグ）</summary>
		private const string KEY_SERIAL = "Serial";
		/// <summary>INIファイルのキー名（シリアルNo）</summary>
		private const string KEY_SERIAL_ITEM = "SerialDisplay";

		/// <summary>管理対象のモニター系データ一覧</summary>
		private List<SystemMonitorData> dataList;

		/// <summary>システム監視・表示対象の情報数</summary>
		public int SystemItemCount { get; private set; }

		/// <summary>メンテ監視・表示対象の情報数</summary>
		public int MaintenanceItemCount { get; private set; }

		/// <summary>システム監視対象の情報数</summary>
		public int Count { get { return SystemItemCount + MaintenanceItemCount; } }

		/// <summary>指定したIndexのシステム監視・表示データ</summary>
		public SystemMonitorData this[int idx]
		{
			get
			{
				// Passes idx straight to the list, so the valid range is 0 to Count-1, with system
				// entries at 0 to SystemItemCount-1 and maintenance entries after them. After
				// Dispose the list is null and this throws.
				return dataList[idx];
			}
		}

		/// <summary>表示パラメータリスト</summary>
		public List<List<string>> DispList { get; private set; }

		#endregion

		/// <summary>
		/// INIファイルから情報を読み込みながら初期化
		/// </summary>
		/// <param name="path">INIファイルのフルパス</param>
		public SystemMonitorDataCollection(string path)
		{
			// メンバ変数の初期処理
			dataList = new List<SystemMonitorData>();

			// With no file, the list is empty, both counts are zero, DispList stays null and
			// SerialDisplay stays null.
			if (!File.Exists(path))
			{
				SystemItemCount = 0;
				MaintenanceItemCount = 0;
				return;
			}

			cIni ini = new cIni(path);
			// 件数は明示的に指定されているため、取得
			SystemItemCount = Convert.ToInt32(ini.GetIniString(SECTION_SYS_NAME, KEY_COUNT_SYS));
			// A non-numeric count value makes Convert.ToInt32 throw FormatException, which aborts
			// construction.
			MaintenanceItemCount = Convert.ToInt32(ini.GetIniString(SECTION_MNT_NAME, KEY_COUNT_MNT));

			// ここからINIファイルの内容を読み込む
			#region INIファイルの読み込み

			int addSysCnt = 0;
			int addMntCnt = 0;
			// Count uses the declared counts, which do not change inside the loop. For example,
			// with 3 system and 2 maintenance entries, i 0..2 read Func0..Func2 from
			// SystemMonitor, and i 3..4 read Func0..Func1 from MaintenanceMonitor.
			for (int i = 0; i < Count; i++)
			{
				SystemMonitorData data = new SystemMonitorData();
				string readText;

				if (i < SystemItemCount)
				{
					// 監視・表示の CL ファンクションを取得
					readText = ini.GetIniString(SECTION_SYS_NAME, string.Format(KEY_FUNC, i.ToString()));
					data.Function = readText;

					// 表示名
					readText = ini.GetIniString(SECTION_SYS_NAME, string.Format(KEY_ITEM, i.ToString()));
					// CLファンクションが空白もあり得るため、キーのアイテム名を参照する
					if (readText == string.Empty)
						continue;
					// The continue above comes before Add and the counter, so a blank Item key
					// drops the whole entry and later entries move up one position in the list.
					data.DisplayName = readText;

					// モード
					readText = ini.GetIniString(SECTION_SYS_NAME, string.Format(KEY_MODE, i.ToString()));
					// Mode is set only when the key has a value; a non-numeric value or one
					// outside 0-255 makes Convert.ToByte throw.
					if (!string.IsNullOrEmpty(readText))
						data.Mode = Convert.ToByte(readText);

					// 書式
					readText = ini.GetIniString(SECTION_SYS_NAME, string.Format(KEY_TYPE, i.ToString()));
					data.FormatType = readText;

					// 表示パラメータ番号
					readText = ini.GetIniString(SECTION_SYS_NAME, string.Format(KEY_LIST_TYPE, i.ToString()));
					data.ListType = readText;

					// リストマスク
					readText = ini.GetIniString(SECTION_SYS_NAME, string.Format(KEY_LIST_MASK, i.ToString()));
					data.ListDataMask = readText;

					addSysCnt++;
				}
				else
				{
					// メンテ系情報
					// 監視・表示の CL ファンクションを取得
					readText = ini.GetIniString(SECTION_MNT_NAME, string.Format(KEY_FUNC, (i - SystemItemCount).ToString()));
					// Maintenance entries never read DispListNo or DispListMask, so ListType and
					// ListDataMask keep whatever SystemMonitorData starts with.
					data.Function = readText;

					// 表示名
					readText = ini.GetIniString(SECTION_MNT_NAME, string.Format(KEY_ITEM, (i - SystemItemCount).ToString()));
					// CLファンクションが空白もあり得るため、キーのアイテム名を参照する
					if (readText == string.Empty)
						continue;
					data.DisplayName = readText;

					// モード
					readText = ini.GetIniString(SECTION_MNT_NAME, string.Format(KEY_MODE, (i - SystemItemCount).ToString()));
					if (!string.IsNullOrEmpty(readText))
						data.Mode = Convert.ToByte(readText);

					// 書式
					readText = ini.GetIniString(SECTION_MNT_NAME, string.Format(KEY_TYPE, (i - SystemItemCount).ToString()));
					data.FormatType = readText;

					addMntCnt++;
				}

				// リストに登録
				dataList.Add(data);
			}

			// 読めた件数を測定した件数から修正する
			SystemItemCount = addSysCnt;
			// For example, 3 declared system entries with Item1 blank leave SystemItemCount at 2,
			// so Count matches the number of items in the list.
			MaintenanceItemCount = addMntCnt;


			// ここから、表示リスト項目を取得する
			DispList = new List<List<string>>();
			int dispSetCount = 0;
			{
				// 必要数分作成
				dispSetCount = Convert.ToInt32(ini.GetIniString(SECTION_SYS_NAME, KEY_LIST_ALLCNT));
				// DispListCnt gives the number of lists. List i holds DispList{i}Cnt strings from
				// keys DispList{i}_{j}. For example, DispList0Cnt=3 fills the first list from
				// DispList0_0..DispList0_2. Each list's position in DispList equals i.
				for (int i = 0; i < dispSetCount; i++)
				{
					int itemCount = Convert.ToInt32(ini.GetIniString(SECTION_SYS_NAME, (string.Format(KEY_LIST_CNT, i))));

					List<string> tmpList = new List<string>();
					for (int j = 0; j < itemCount; j++)
					{
						string item = ini.GetIniString(SECTION_SYS_NAME, (string.Format(KEY_LIST_ITEM, i, j)));
						// Every value is added as read, including empty ones, so list lengths
						// always equal the configured counts.
						tmpList.Add(item);
					}

					// リストに登録
					DispList.Add(tmpList);
				}
			}
			#endregion

			// シリアルNo設定のフラグ確認
			if (ini.GetIniString(SECTION_SYS_NAME, KEY_SERIAL) == "ON")
			{
				// The flag must be exactly "ON"; any other value, including a different letter
				// case, turns the display off.
				IsSerialDisplay = true;
				SerialDisplay = ini.GetIniString(SECTION_SYS_NAME, KEY_SERIAL_ITEM);
			}
			else
			{
				IsSerialDisplay = false;
				SerialDisplay = "";
			}
		}

		#region Disposable

		/// <summary>シリアルNo表示フラグ</summary>
		public bool IsSerialDisplay { get; private set; }
		/// <summary>シリアルNo</summary>
		public string SerialDisplay { get; private set; }

		/// <summary>
		/// Wraps IntPtr.Zero with ownsHandle true; the class only ever disposes it.
		/// </summary>
		private SafeHandle gHandle =
		  new SafeFileHandle(IntPtr.Zero, true);    // これが無いと警報が出る
		private bool gDisposed = false;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Makes repeated Dispose calls do nothing.
			if (gDisposed)
			{ return; }

			// Managed cleanup runs only when disposing is true; with false, only the flag is set.
			if (disposing)
			{
				gHandle.Dispose();      // handle.Close でも良い.

				// ここからは管理対象リソースの解放
				dataList.Clear();
				dataList = null;

				// ここまで
			}

			gDisposed = true;
		}

		#endregion


	}
}
