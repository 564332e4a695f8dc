/*
 * Runs a step-by-step connection wizard on one tab control: model and protocol, connection type,
 * keypad, port settings, then a summary. The current step is kept in mMode, whose enSET_MODE value
 * also serves as the tab index. Each forward move is pushed onto mSetModeList, so Back can retrace
 * it and the summary lists only the visited steps. UpIndex checks the page, commits its choices
 * into mNowKisyuIndex, mNowType and mNowKeypad, picks the next page from those choices and fills
 * it. Option radios show colour or grey pictures from the image folder named in CommIni, and
 * callers read the final choices through the public getters after OK.
 */
namespace ALRIRIO.FormSource.CommunicationForm
{
	#region 名前空間 参照

	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using CommonParts;

	using ALRIRIO.Class;
	using ALRIRIO.Properties;


	#endregion 名前空間 参照


	/// <summary>
	///   End-User Input Setup ダイアログ
	/// </summary>
	/// <remarks>
	/// </remarks>
	public partial class ConnectForm_Root : Form
	{
		/// <summary>
		///   KEYPAD 機種
		/// </summary>
		public enum enKEYPAD_TYPE
		{
			#region 列挙子

			/// <summary>未設定</summary>
			KP_SEL_NONE=-1,
			/// <summary>TPE1U</summary>
			KP_E1U,
			/// <summary>TPE2</summary>
			KP_E2,
			/// <summary>TPA2</summary>
			KP_A2,
			/// <summary>最大値</summary>
			KP_MAX,
			#endregion 列挙子
		}

		/// <summary>
		///   接続タイプ
		/// </summary>
		public enum enPIC_IMAGE_NUM
		{
			#region 列挙子

			/// <summary>未設定</summary>
			IMAGE_SEL_NONE=-1,
			/// <summary>TYPE-1</summary>
			IMAGE_USB_TP_INV,
			/// <summary>TYPE-2</summary>
			IMAGE_USB_INV,
			/// <summary>TYPE-3</summary>
			IMAGE_USB_TP,
			/// <summary>TYPE-4</summary>
			IMAGE_COMM_INV_1,
			/// <summary>最大値</summary>
			IMAGE_MAX,
			#endregion 列挙子
		}

		/// <summary>
		///   ダイアログの入力項目
		/// </summary>
		public enum enSET_MODE
		{
			#region 列挙子

			/// <summary>機種選択</summary>
			MODE_MODEL,
			/// <summary>接続方法選択</summary>
			MODE_TYPE,
			/// <summary>Keypad 選択</summary>
			MODE_TP,
			/// <summary>通信条件設定</summary>
			MODE_COMM,
			/// <summary>結果の確認</summary>
			MODE_RESULT,
			/// <summary>最大値</summary>
			MODE_MAX
			#endregion 列挙子
		}

		/// <summary>
		///   通信条件の列挙
		/// </summary>
		public enum enVIEW
		{
			#region 列挙子

			/// <summary>通信ポート</summary>
			VIEW_COMM,
			/// <summary>通信速度</summary>
			VIEW_RATE,
			/// <summary>パリティ</summary>
			VIEW_PARITY,
			/// <summary>ストップビット</summary>
			VIEW_STOP,
			/// <summary>通信ポート一覧</summary>
			LIST_COMM,
			/// <summary>通信速度一覧</summary>
			LIST_RATE,
			/// <summary>パリティ一覧</summary>
			LIST_PARITY,
			/// <summary>ストップビット一覧</summary>
			LIST_STOP

			#endregion 列挙子
		}



		#region 定数定義

		/// <summary>
		///   フォーカスを当てた場合の画像サイズ
		/// </summary>
		private const float PICSIZE_ENABLE_RATE = (0.95F);

		/// <summary>
		///   フォーカスを外した場合の画像サイズ
		/// </summary>
		private const float PICSIZE_DISABLE_RATE = (0.95F);

		#endregion 定数定義

		#region private 変数定義

		/// <summary>
		///   現在のモード
		/// </summary>
		private int mMode = 0;
		/// <summary>
		///   ONのキーデータ
		/// </summary>
		private readonly List<int> mSetModeList = new List<int>();

		/// <summary>
		///   Loaderウィンドウ
		/// </summary>
		private ALRIRIO.CommunicationForm _SettingDlg;

		/// <summary>
		///   TabPage管理クラス
		/// </summary>
		private TabPageManager mPageCtrl = null;

		/// <summary>
		///   全モデル表示
		/// </summary>
		private bool _bViewAll = false;
		/// <summary>
		///   LoaderKisyu 管理
		/// </summary>
		private readonly LoaderKisyuIni mLoaderIni = new LoaderKisyuIni();
		/// <summary>
		///   CommIni 管理
		/// </summary>
		private CommIni mIni = null;

		/// <summary>
		///   選択色
		/// </summary>
		private Color SEL_COLOR = SystemColors.Control;
		/// <summary>
		///   非選択色
		/// </summary>
		private Color DIS_COLOR = SystemColors.Control;
		/// <summary>
		///   外部データ使用の有無
		/// </summary>
		private bool IsDataInTP = false; // KeyPad機種に値を入力しているかどうか

		/// <summary>
		///   選択した機種 インデックス
		/// </summary>
		private int mNowKisyuIndex = -1;
		/// <summary>
		///   選択した接続形態 インデックス
		/// </summary>
		private int mNowType = -1;
		/// <summary>
		///   選択したキーパッド機種 インデックス
		/// </summary>
		private int mNowKeypad = -1;

		/// <summary>
		///   ポートチェック済み
		/// </summary>
		private bool mIsCommChecked = false;
		#endregion

		#region 接続形態

		/// <summary>
		///   未選択
		/// </summary>
		public const int TYPE_NO_SELECT = -1;

		#endregion

		#region public プロパティ

		/// <summary>
		///   接続形態取得
		/// </summary>
		public int NowType
		{
			// An enPIC_IMAGE_NUM value as int, or TYPE_NO_SELECT (-1) while no connection type is
			// chosen; the Type_0x handlers and the type page commit write it.
			get { return this.mNowType; }
		}

		/// <summary>
		///   選択されたキーパッド取得
		/// </summary>
		public int Keypad
		{
			// An enKEYPAD_TYPE value as int; KP_SEL_NONE (-1) while no keypad is chosen or the
			// route needs none.
			get { return this.mNowKeypad; }
		}

		/// <summary>
		///   ポートチェック済みかどうか
		/// </summary>
		public bool CommChecked
		{
			// Set to true only by btnFindComm_Click, when a found port matches an entry in
			// CommPortList.
			get { return mIsCommChecked; }
		}

		/// <summary>
		/// RTUかどうか
		/// </summary>
		public bool IsRTU
		{
			// Reads the protocol radio directly, so it also reflects the value that
			// UpdateSettingPage forces for IsDataInTP models.
			get { return Mode_Fast.Checked; }
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// inForm supplies the baud table, port lookup, help text and control captions used later;
		/// SetBoardrateList, UpdateCommportList and ShowResultData use it without a null check.
		/// </summary>
		public ConnectForm_Root(ALRIRIO.CommunicationForm inForm, bool inViewAll = false)
		{
			InitializeComponent();
			this._bViewAll = inViewAll;
			this._SettingDlg = inForm;
			this.mIni = new CommIni();
			// Pages are switched by index with mMode as the tab index, so the page order in
			// SettingTab (model, type, keypad, port, result) must stay equal to the enSET_MODE
			// order.
			this.mPageCtrl = new TabPageManager(this.SettingTab);

			this.mNowKisyuIndex = TYPE_NO_SELECT;
			this.mNowType = TYPE_NO_SELECT;
			this.mNowKeypad = TYPE_NO_SELECT;

			// Every page starts hidden, so that only the page for mMode is visible.
			for(int ii=0; ii<this.mPageCtrl.TabCount; ii++)
			{
				this.mPageCtrl.ChangeTabPageVisible(ii, false);
			}

			// The page chosen here is shown only until Load, which hides it and moves to
			// MODE_MODEL in both cases.
			if(inViewAll)	// true->全資料の確認
			{
				this.mMode = (int)enSET_MODE.MODE_MODEL;
			}
			else
			{
				this.mMode = (int)enSET_MODE.MODE_RESULT;
			}
			this.mPageCtrl.ChangeTabPageVisible(this.mMode, true);
		}
		#endregion

		#region ラベル
		/// <summary>
		///   ラベルの表示文字をセット
		/// </summary>
		/// <param name="inLabel">対象ラベル</param>
		/// <param name="aCtrl"></param>
		public void SetLabel(enVIEW inLabel, object aCtrl)
		{
			// Lets the owner copy captions and item lists from its own controls: VIEW_* cases take
			// a Label and copy its Text, LIST_* cases take a ComboBox and copy items and selection
			// through ComboListCopy. LIST_COMM is accepted but copies nothing; CommPortList is
			// filled by UpdateCommportList instead. A control of the wrong type for the case
			// throws InvalidCastException.
			switch(inLabel)
			{
				case enVIEW.VIEW_COMM:
					labCommport.Text = ((Label)aCtrl).Text;
					break;
				case enVIEW.VIEW_RATE:
					labBitRate.Text = ((Label)aCtrl).Text;
					break;
				case enVIEW.VIEW_PARITY:
					labParity.Text = ((Label)aCtrl).Text;
					break;
				case enVIEW.VIEW_STOP:
					labStopBit.Text = ((Label)aCtrl).Text;
					break;
				case enVIEW.LIST_COMM:
					break;
				case enVIEW.LIST_RATE:
					ComboListCopy((ComboBox)aCtrl, RateList);
					break;
				case enVIEW.LIST_PARITY:
					ComboListCopy((ComboBox)aCtrl, ParityList);
					break;
				case enVIEW.LIST_STOP:
					ComboListCopy((ComboBox)aCtrl, StopList);
					break;
			}
		}
		#endregion

		#region 画像データ

		/// <summary>
		/// Gives the radio for a connection type a colour (bSelect) or grey picture. Indices
		/// outside 0–3, such as TYPE_NO_SELECT, have no radio and are ignored, so the
		/// CheckedChanged handlers may pass a previous mNowType of -1.
		/// </summary>
		private void SetConnectImage(int inType, bool bSelect)
		{
			RadioButton aRadio = GetConnTypeRadio(inType);
			if(aRadio == null)
			{
				return;
			}

			string aPath = GetPicPath(inType);
			this.SetOptionImage(aRadio, aPath, bSelect);
		}

		/// <summary>
		/// Maps enPIC_IMAGE_NUM 0–3 to Type_01–Type_04; any other value gives null, so callers can
		/// loop over all eight flag bits and skip the ones without a radio.
		/// </summary>
		private RadioButton GetConnTypeRadio(int inIndex)
		{
			RadioButton rb = null;
			switch(inIndex)
			{
				case (int)enPIC_IMAGE_NUM.IMAGE_USB_TP_INV:
					rb = Type_01;
					break;
				case (int)enPIC_IMAGE_NUM.IMAGE_USB_INV:
					rb = Type_02;
					break;
				case (int)enPIC_IMAGE_NUM.IMAGE_USB_TP:
					rb = Type_03;
					break;
				case (int)enPIC_IMAGE_NUM.IMAGE_COMM_INV_1:
					rb = Type_04;
					break;
			}
			return rb;
		}


		/// <summary>
		/// Bit i of the low byte of inFlag (the model's Route value) enables connection radio i;
		/// for example 0x05 sets bits 0 and 2, enabling Type_01 and Type_03 and disabling Type_02
		/// and Type_04. Bits 4–7 are read but have no radio.
		/// </summary>
		private void ConnectType_Init(ulong inFlag)
		{
			bool[] bFlags = new bool[8];
			int ii = 0;
			// The shift runs jj through 0x01, 0x02 … 0x80, eight steps, one per array slot.
			for(ulong jj=(ulong)0x01; jj<(ulong)0x100; jj=(jj<<1))
			{
				bFlags[ii] = ((inFlag & jj) != 0);
				ii++;
			}

			// 機能が使えるかどうか
			for(int jj=0; jj<bFlags.Length; jj++)
			{
				RadioButton rb = GetConnTypeRadio(jj);
				if(rb != null)
				{
					rb.Enabled = bFlags[jj];
				}
			}

			// 未選択の場合はチェックをはずしておく・２度目以降の場合はチェック状態を保持
			if(mNowType == TYPE_NO_SELECT)
			{
				// On the first visit, or after a model change has reset mNowType, every radio is
				// cleared and greyed; on a return visit the earlier check is kept.
				for(int jj=0; jj<bFlags.Length; jj++)
				{
					RadioButton rb = GetConnTypeRadio(jj);
					if(rb != null)
					{
						rb.Checked = false;
					}
					this.SetConnectImage(jj, false);
				}
			}

			// Set bits are counted over all eight; when exactly one is set, its radio is checked
			// for the user. Checking raises the matching Type_0x_CheckedChanged handler, which
			// updates mNowType and the pictures.
			int aCnt = 0;
			for(int jj = 0; jj < bFlags.Length; jj++)
			{
				if(bFlags[jj]) aCnt++;
			}
			if(aCnt == 1)				// 選択肢が一つしかない場合はチェック
			{
				if(bFlags[(int)enPIC_IMAGE_NUM.IMAGE_USB_TP_INV]) Type_01.Checked = true;
				if(bFlags[(int)enPIC_IMAGE_NUM.IMAGE_USB_INV]) Type_02.Checked = true;
				if(bFlags[(int)enPIC_IMAGE_NUM.IMAGE_USB_TP]) Type_03.Checked = true;
				if(bFlags[(int)enPIC_IMAGE_NUM.IMAGE_COMM_INV_1]) Type_04.Checked = true;
			}
			// Re-reads the radios so that mNowType matches what is checked after enabling,
			// clearing and auto-checking; -1 if nothing is checked.
			this.mNowType = GetTypeSelection();
		}

		/// <summary>
		/// Reads only the low four bits of the model's Keypad value; bits 0, 1 and 2 enable
		/// tpTPE1U, tpTPE2 and tpTPA2, e.g. 0x06 enables tpTPE2 and tpTPA2 only. Unlike
		/// ConnectType_Init it leaves the check states untouched.
		/// </summary>
		private void TpType_Init(ulong inTp)
		{
			bool[] bFlags = new bool[4];
			int ii = 0;
			for(ulong jj = (ulong)0x01; jj < (ulong)0x10; jj = (jj << 1))
			{
				bFlags[ii] = ((inTp & jj) != 0);
				ii++;
			}

			// 機能が使えるかどうか
			this.tpTPE1U.Enabled = bFlags[(int)enKEYPAD_TYPE.KP_E1U];
			this.tpTPE2.Enabled = bFlags[(int)enKEYPAD_TYPE.KP_E2];
			this.tpTPA2.Enabled = bFlags[(int)enKEYPAD_TYPE.KP_A2];
		}

		/// <summary>
		/// Same pattern as SetConnectImage for the keypad radios; KP_SEL_NONE and other values have
		/// no radio and do nothing.
		/// </summary>
		private void SetKeypadImage(int inType, bool bSelected)
		{
			RadioButton aRadio = null;
			switch(inType)
			{
				case (int)enKEYPAD_TYPE.KP_E1U:
					aRadio = tpTPE1U;
					break;
				case (int)enKEYPAD_TYPE.KP_E2:
					aRadio = tpTPE2;
					break;
				case (int)enKEYPAD_TYPE.KP_A2:
					aRadio = tpTPA2;
					break;
			}
			if(aRadio == null)
			{
				return;
			}

			string aPath = GetKeypadPicPath(inType);

			this.SetOptionImage(aRadio, aPath, bSelected);
		}

		/// <summary>
		/// Selected radios get SEL_COLOR and the picture in full colour; unselected ones get
		/// DIS_COLOR and a grey copy from CreateGrayscaleImage. A missing file, an empty path or
		/// any exception while loading leaves the radio without a picture, so absent images do not
		/// stop the wizard.
		/// </summary>
		private void SetOptionImage(RadioButton inObj, string inPicPath, bool bSelected)
		{
			if (inObj == null)
			{
				return;
			}

			if (System.IO.File.Exists(inPicPath))
			{
				Image aImage = null;
				try
				{
					if (bSelected)
					{
						inObj.BackColor = this.SEL_COLOR;

						// 画像のリサイズ
						int iWidth = inObj.Width;
						int iHeight = inObj.Height;
						aImage = ReadImageWithRatio(inPicPath, iWidth, iHeight);
					}
					else
					{
						inObj.BackColor = this.DIS_COLOR;

						// 画像のリサイズ
						int iWidth = inObj.Width;
						int iHeight = inObj.Height;
						aImage = CreateGrayscaleImage(Image.FromFile(inPicPath));
					}
					inObj.Image = aImage;
				}
				catch { inObj.Image = null; }
			}
			else
			{
				inObj.Image = null;
			}
		}

		// ラジオのモノクロ画像をつくる
		public static Image CreateGrayscaleImage(Image img)
		{
			// 描画先とするImageオブジェクトを作成する
			Bitmap canvas = new Bitmap(img.Width, img.Height);

			// ImageオブジェクトのGraphicsオブジェクトを作成する
			Graphics g = Graphics.FromImage(canvas);

			// ColorMatrixオブジェクトの作成
			System.Drawing.Imaging.ColorMatrix cm =
				new System.Drawing.Imaging.ColorMatrix(
					new float[][]{
                        new float[]{0.3086F, 0.3086F, 0.3086F, 0, 0},
                        new float[]{0.6094F, 0.6094F, 0.6094F, 0, 0},
                        new float[]{0.0820F, 0.0820F, 0.0820F, 0, 0},
                        new float[]{0, 0, 0, 1, 0},
                        new float[]{0, 0, 0, 0, 1}});

			// ImageAttributesオブジェクトの作成
			System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
			// The matrix sets each output red, green and blue to 0.3086R + 0.6094G + 0.0820B and
			// keeps alpha; a pure red pixel (255,0,0) becomes about (79,79,79). The result is a
			// new bitmap of the same size, drawn from the input.
			ia.SetColorMatrix(cm);

			// ImageAttributesを使用して画像を描画
			g.DrawImage(img,
				new Rectangle(0, 0, img.Width, img.Height), 0, 0, img.Width, img.Height,
				GraphicsUnit.Pixel, ia);

			// リソースを解放する
			g.Dispose();

			// CopyImageを返す
			return canvas;
		}

		/// <summary>
		/// Loads the file and returns null when loading throws.
		/// </summary>
		private Image ReadImageWithRatio(string inImagePath, int width, int height)
		{
			Image targetImage = null;
			try
			{
				targetImage = Image.FromFile(inImagePath);
			}
			catch
			{
				targetImage = null;
			}
			return targetImage;
		}

		private Image ResizeImageScaling(Image inImage, int width, int height)
		{
			Image returnImage = null;
			if (inImage == null)
			{
				return returnImage;
			}

			if(inImage.Width <= 1 && inImage.Height <= 1)
			{
				return returnImage;
			}

			if(width <= 0 || height <= 0)
			{
				return returnImage;
			}

			// 拡大・縮小の比率を設定
			float rate = Math.Min(((float)width / inImage.Width), ((float)height / inImage.Height));

			// リサイズ後の出力鵜用の画像を作成(白で塗りつぶし)
			Bitmap targetBitmap = new Bitmap(width, height);

			// 作成した画像に描画する
			using (Graphics g = Graphics.FromImage(targetBitmap))
			{
				int resizeWidth = (int)(inImage.Width * rate);
				int resizeHeight = (int)(inImage.Height * rate);

				int materialStartX = ((width - resizeWidth) / 2);
				int materialStartY = ((height - resizeHeight) / 2);

				SolidBrush sb = new SolidBrush(Color.White);
				g.FillRectangle(sb, new RectangleF(0, 0, width, height));

				g.DrawImage(inImage, materialStartX, materialStartY, resizeWidth, resizeHeight);
				returnImage = targetBitmap;
				sb.Dispose();
			}

			return (returnImage);
		}

		#endregion

		#region パス取得

		/// <summary>
		/// Every picture path is built as this base directory, then mIni.ImagePath, then the file
		/// name.
		/// </summary>
		private string GetBasePath()
		{
			return (CommIni.GetIniDir());
		}

		/// <summary>
		/// The protocol step has two pictures: MODE_00.png for Mode_Normal (MODE_MODEL = 0) and
		/// MODE_01.png for Mode_Fast (MODE_TYPE = 1), since {0:d2} pads to two digits. Other modes
		/// give an empty path, which File.Exists rejects in SetOptionImage, so the radio shows no
		/// picture.
		/// </summary>
		private string GetModePicPath(int inMode)
		{
			string aPath;
			string aFile;

			if((inMode == (int)enSET_MODE.MODE_MODEL) || (inMode == (int)enSET_MODE.MODE_TYPE))
			{
				aFile = String.Format("MODE_{0:d2}.png", inMode);
			}
			else
			{
				aFile = "";
			}

			if (String.IsNullOrWhiteSpace(aFile))
			{
				aPath = "";
			}
			else
			{
				aPath = System.IO.Path.Combine(GetBasePath(), this.mIni.ImagePath, aFile);
			}
			return aPath;
		}

		/// <summary>
		/// Connection type n maps to P1-0n.png, e.g. IMAGE_USB_TP (2) gives P1-02.png; IMAGE_MAX
		/// (4) also yields P1-04.png, while -1 or any other value gives an empty path.
		/// </summary>
		private string GetPicPath(int inIndex)
		{
			string aPath;
			string aFile;

			if((inIndex == (int)enPIC_IMAGE_NUM.IMAGE_USB_TP_INV) ||
				(inIndex == (int)enPIC_IMAGE_NUM.IMAGE_USB_INV) ||
				(inIndex == (int)enPIC_IMAGE_NUM.IMAGE_USB_TP) ||
				(inIndex == (int)enPIC_IMAGE_NUM.IMAGE_COMM_INV_1) ||
				(inIndex == (int)enPIC_IMAGE_NUM.IMAGE_MAX))
			{
				aFile = String.Format("P1-{0:D2}.png", inIndex);
			}
			else
			{
				aFile = "";
			}

			if (String.IsNullOrWhiteSpace(aFile))
			{
				aPath = "";
			}
			else
			{
				aPath = System.IO.Path.Combine(GetBasePath(), this.mIni.ImagePath, aFile);
			}
			return aPath;
		}

		/// <summary>
		/// Keypad pictures use a fixed file name per enKEYPAD_TYPE; KP_SEL_NONE and other values
		/// give an empty path.
		/// </summary>
		private string GetKeypadPicPath(int inIndex)
		{
			string aPath;
			string aFile;

			switch(inIndex)
			{
				case (int)enKEYPAD_TYPE.KP_E1U:
					aFile = "TPE1U.png";
					break;
				case (int)enKEYPAD_TYPE.KP_E2:
					aFile = "TPE2U.png";
					break;
				case (int)enKEYPAD_TYPE.KP_A2:
					aFile = "TPA2.png";
					break;
				default:
					aFile = "";
					break;
			}

			if (String.IsNullOrWhiteSpace(aFile))
			{
				aPath = "";
			}
			else
			{
				aPath = System.IO.Path.Combine(GetBasePath(), this.mIni.ImagePath, aFile);
			}
			return aPath;
		}

		#endregion

		#region ComboBox / ListBox 設定

		/// <summary>
		/// Fills RateList from the owner's nBaudRate table: slots 18–33 when isRtu, slots 1–16
		/// otherwise, stopping at the first slot that holds 0. With bMax38400 the first rate of
		/// 38400 or more is still added and then ends the list; e.g. 9600, 19200, 38400, 57600
		/// lists only the first three. SetInitData and GetCommportSetting treat list positions as
		/// rate indices.
		/// </summary>
		private void SetBoardrateList(bool isRtu, bool bMax38400)
		{
			this.RateList.Items.Clear();

			int ss, ee;
			if(isRtu)
			{
				ss = 18;
				ee = 34;
			}
			else
			{
				ss = 1;
				ee = 17;
			}

			for(int ii = ss; ii < ee; ii++)
			{
				int iRate = _SettingDlg.nBaudRate[ii];

				if(iRate == 0)
					break;

				this.RateList.Items.Add(iRate.ToString() + " bps");
				if(bMax38400 && iRate >= 38400)
					break;
			}
		}

		/// <summary>
		/// Replaces the target items with the source items in the same order, then mirrors the
		/// source selection; if the source has none, the target keeps the -1 left by Clear.
		/// </summary>
		private void ComboListCopy(ComboBox aSrcList, ComboBox aTarget)
		{
			aTarget.Items.Clear();

			for(int ii = 0; ii < aSrcList.Items.Count; ii++)
			{
				aTarget.Items.Add(aSrcList.Items[ii]);
			}

			if(aSrcList.SelectedIndex != -1)
			{
				aTarget.SelectedIndex = aSrcList.SelectedIndex;
			}
		}
		#endregion

		#region フォームイベント
		/// <summary>
		/// The model list and protocol pictures are set first and every option starts grey. Then
		/// the wizard moves to MODE_MODEL, whatever page the constructor chose.
		/// </summary>
		private void ConnectForm_Root_Load(object sender, EventArgs e)
		{
			SetKisyuList();
			ModeCheckView();

			this.SetConnectImage((int)enPIC_IMAGE_NUM.IMAGE_USB_TP_INV, false);
			this.SetConnectImage((int)enPIC_IMAGE_NUM.IMAGE_USB_INV, false);
			this.SetConnectImage((int)enPIC_IMAGE_NUM.IMAGE_USB_TP, false);
			this.SetConnectImage((int)enPIC_IMAGE_NUM.IMAGE_COMM_INV_1, false);

			this.SetKeypadImage((int)enKEYPAD_TYPE.KP_E1U, false);
			this.SetKeypadImage((int)enKEYPAD_TYPE.KP_E2, false);
			this.SetKeypadImage((int)enKEYPAD_TYPE.KP_A2, false);

			this.mPageCtrl.ChangeTabPageVisible(this.mMode, false);
			this.mMode = (int)enSET_MODE.MODE_MODEL;
			this.mPageCtrl.ChangeTabPageVisible(this.mMode, true);
			SetInitData(this.mMode);
			SetButtonMode(this.mMode);
			UpdateEnable();
			UpdateHelpString();

			// Station address choices run from 1 to 254. Selecting index 0 ("1") raises
			// comboNum_SelectedIndexChanged, which refreshes the address tooltip.
			this.comboNum.Items.Clear();
			for(int ii = 1; ii < 255; ii++)
			{
				this.comboNum.Items.Add(ii.ToString());
			}
			this.comboNum.SelectedIndex = 0;
		}
		#endregion

		#region イベント

		/// <summary>
		/// Row i of KisyuCombo is entry i of mIni.IniList, so GetSetting, ShowResultData and the
		/// hover tooltip index IniList with a row index directly; the second column shows
		/// ModelFormat.
		/// </summary>
		private void SetKisyuList()
		{
			KisyuCombo.Items.Clear();
			for(int ii=0; ii<this.mIni.IniList.Count; ii++)
			{
				string aDisp = this.mIni.IniList[ii].KisyuName;
				this.KisyuCombo.Items.Add(aDisp);
				this.KisyuCombo.Items[ii].SubItems.Add(this.mIni.IniList[ii].ModelFormat);
			}
		}

		/// <summary>
		/// Only the type and keypad pages can skip ahead. From MODE_TYPE, an IsDataInTP model
		/// always goes to the keypad page; otherwise IsTpSetting is asked first (it may also preset
		/// TPE1U), then IsCommSetting, else straight to the result. From MODE_TP, IsDataInTP with
		/// KP_E1U skips the port page. Every other page goes to the next enSET_MODE value, e.g.
		/// MODE_COMM (3) to MODE_RESULT (4).
		/// </summary>
		private int GetNextPage(int inNow)
		{
			int iNext;

			if(inNow == (int)enSET_MODE.MODE_TYPE)
			{
				if(this.IsDataInTP)
				{
					iNext = (int)enSET_MODE.MODE_TP;
				}
				else
				{
					if(IsTpSetting())
					{
						iNext = (int)enSET_MODE.MODE_TP;
					}
					else if(IsCommSetting())
					{
						iNext = (int)enSET_MODE.MODE_COMM;
					}
					else
					{
						iNext = (int)enSET_MODE.MODE_RESULT;
					}
				}
			}
			else if(inNow == (int)enSET_MODE.MODE_TP)
			{
				if(this.IsDataInTP)
				{
					if(this.mNowKeypad == (int)enKEYPAD_TYPE.KP_E1U)
					{
						iNext = (int)enSET_MODE.MODE_RESULT;
					}
					else
					{
						iNext = inNow + 1;
					}
				}
				else
				{
					iNext = inNow + 1;
				}
			}
			else
			{
				iNext = inNow+1;
			}
			return iNext;
		}

		/// <summary>
		/// Gates the Forward button and UpIndex. The model page needs a checked protocol radio,
		/// unless the model has IsDataInTP (its protocol radios are hidden). The type and keypad
		/// pages need one checked radio. The port page needs a selection in every visible, enabled
		/// combo. The result page and unknown modes always pass.
		/// </summary>
		private bool IsPageSettingOK(int inMode)
		{

			switch(inMode)
			{
				case (int)enSET_MODE.MODE_MODEL:
					{
						if((!IsDataInTP) && (!Mode_Fast.Checked) && (!Mode_Normal.Checked))
						{
							return false;
						}
						break;
					}
				case (int)enSET_MODE.MODE_TYPE:
					{
						if((Type_01.Checked == false) & (Type_02.Checked == false) & (Type_03.Checked == false) & (Type_04.Checked == false))
						{
							return false;
						}
						break;
					}
				case (int)enSET_MODE.MODE_TP:
					{
						if((tpTPE1U.Checked == false) & (tpTPE2.Checked == false) & (tpTPA2.Checked == false))
						{
							return false;
						}
						break;
					}
				case (int)enSET_MODE.MODE_COMM:
					{
						if(!IsListSelected(CommPortList) || !IsListSelected(RateList) || !IsListSelected(ParityList)
						   || !IsListSelected(StopList) || !IsListSelected(comboNum))
						{
							return false;
						}
						break;
					}
				default:
					break;
			}
			return true;
		}

		/// <summary>
		/// Hidden or disabled combos count as selected, so only the fields that UpdateEnable shows
		/// are required.
		/// </summary>
		private bool IsListSelected(ComboBox inCombo)
		{
			bool ret = true;

			if(inCombo.Visible && (inCombo.Enabled) && (inCombo.SelectedIndex == TYPE_NO_SELECT))
			{
				ret = false;
			}
			return ret;
		}
		/// <summary>
		/// Commits the page being left into the shared selection fields before GetNextPage reads
		/// them.
		/// </summary>
		private void UpdateSettingPage(int inMode)
		{
			switch(inMode)
			{
				case (int)enSET_MODE.MODE_MODEL:				// 機種選択
					{
						int iIndex = GetKisyuIndex();
						// A different model clears the connection radios and mNowType, because
						// ConnectType_Init clears them only when mNowType is TYPE_NO_SELECT; the
						// same model keeps the earlier choice.
						if(iIndex != this.mNowKisyuIndex)
						{
							this.Type_01.Checked = false;
							this.Type_02.Checked = false;
							this.Type_03.Checked = false;
							this.Type_04.Checked = false;
							this.mNowType = TYPE_NO_SELECT;
						}
						this.mNowKisyuIndex = iIndex;
						break;
					}
				case (int)enSET_MODE.MODE_TYPE:				// 接続方法選択
					{
						int inType = GetTypeSelection();
						this.mNowType = inType;
						// The keypad choice is reset each time this page is committed; with
						// Mode_Normal checked, the types USB_TP_INV and USB_TP preselect TPE1U.
						this.mNowKeypad = (int)enKEYPAD_TYPE.KP_SEL_NONE;
						if(inType == (int)enPIC_IMAGE_NUM.IMAGE_USB_TP_INV)			// 一番初めの項目を選択していた場合
						{
							if(IsSX())
							{
								this.tpTPE1U.Checked = true;
								this.mNowKeypad = (int)enKEYPAD_TYPE.KP_E1U;
							}
						}
						else if(inType == (int)enPIC_IMAGE_NUM.IMAGE_USB_TP)
						{
							if(IsSX())
							{
								this.tpTPE1U.Checked = true;
								this.mNowKeypad = (int)enKEYPAD_TYPE.KP_E1U;
							}
						}
						break;
					}
				case (int)enSET_MODE.MODE_TP:				// タッチパネル選択
					// Radios are read in a fixed order; if none is checked, mNowKeypad keeps its
					// previous value.
					if(this.tpTPE1U.Checked) this.mNowKeypad = (int)enKEYPAD_TYPE.KP_E1U;
					else if(this.tpTPE2.Checked) this.mNowKeypad = (int)enKEYPAD_TYPE.KP_E2;
					else if(this.tpTPA2.Checked) this.mNowKeypad = (int)enKEYPAD_TYPE.KP_A2;
					break;
				case (int)enSET_MODE.MODE_COMM:				// 通信条件
					{
						break;
					}
				default:
					break;
			}

			// For IsDataInTP models the protocol radios are hidden, so the protocol follows the
			// keypad: KP_E1U checks Mode_Normal and any other keypad checks Mode_Fast. Later
			// pages, the getters and IsRTU read that radio.
			if(inMode == (int)enSET_MODE.MODE_TP)
			{
				if(IsDataInTP)
				{
					if(mNowKeypad == (int)enKEYPAD_TYPE.KP_E1U)
					{
						this.Mode_Normal.Checked = true;
					}
					else
					{
						this.Mode_Fast.Checked = true;
					}
				}

			}
		}

		/// <summary>
		/// Forward step. Nothing happens on the last tab or when the current page fails
		/// IsPageSettingOK. Otherwise the page is committed and pushed onto mSetModeList, the next
		/// page is chosen from the committed values, and SetInitData fills it before it is shown.
		/// For example, leaving MODE_TYPE with Type_04 checked pushes 1 and moves to MODE_COMM (3).
		/// </summary>
		private void UpIndex()
		{
			if(this.mMode < this.mPageCtrl.TabCount-1)
			{
				if(!IsPageSettingOK(this.mMode))
				{
					return;
				}
				UpdateSettingPage(this.mMode);
				this.mPageCtrl.ChangeTabPageVisible(this.mMode, false);
				this.mSetModeList.Add(this.mMode);
				this.mMode = GetNextPage(this.mMode);
				SetInitData(this.mMode);
				SetButtonMode(this.mMode);
				this.mPageCtrl.ChangeTabPageVisible(this.mMode, true);
				this.btnFoward.Enabled = IsPageSettingOK(this.mMode);
			}
		}

		/// <summary>
		/// Back step using the history: the top of mSetModeList is the page that led here, so it is
		/// popped and shown again. When one entry or none is left, the history is cleared and the
		/// wizard returns to MODE_MODEL. After model, type, port the list is [0,1]; Back pops 1,
		/// shows the type page and leaves [0]. SetInitData is not called, so the page keeps its
		/// controls as left.
		/// </summary>
		private void DownIndex()
		{
			if(this.mMode > 0)
			{
				int killer = this.mSetModeList.Count-1;
				this.mPageCtrl.ChangeTabPageVisible(this.mMode, false);
				if(killer >= 1)
				{
					int iNext = this.mSetModeList[killer];
					this.mSetModeList.RemoveAt(killer);

					this.mMode = iNext;
				}
				else
				{
					this.mSetModeList.Clear();
					this.mMode = (int)enSET_MODE.MODE_MODEL;
				}
				this.mPageCtrl.ChangeTabPageVisible(this.mMode, true);
				SetButtonMode(this.mMode);
				this.btnFoward.Enabled = IsPageSettingOK(this.mMode);
			}
		}

		private void btnFoward_Click(object sender, EventArgs e)
		{
			UpIndex();
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			DownIndex();
		}


		private int GetViewPage(int inNowPage)
		{
			int ret = inNowPage;
			return ret;
		}
		/// <summary>
		/// Prepares a page just before it is shown, from the CommIniSetting of the selected model
		/// row; without a row, flags of 0 disable every connection and keypad radio.
		/// </summary>
		private void SetInitData(int inMode)
		{
			CommIniSetting aSetting = GetSetting();

			switch(inMode)
			{
				case (int)enSET_MODE.MODE_MODEL:			// 機種選択
					ModeCheckView();
					break;
				case (int)enSET_MODE.MODE_TYPE:
					{
						if(aSetting != null)
						{
							ConnectType_Init(aSetting.Route);
						}
						else
						{
							ConnectType_Init(0);
						}
						
						break;
					}
				case (int)enSET_MODE.MODE_TP:			// タッチパネル選択
					{
						if(aSetting != null)
						{
							TpType_Init(aSetting.Keypad);
						}
						else
						{
							TpType_Init(0);
						}
						break;
					}
				case (int)enSET_MODE.MODE_COMM:			// 通信条件
					{
						// The port and rate lists are rebuilt each time this page is entered,
						// which drops earlier selections. Defaults are then set by list position:
						// for a keypad port, rate 7, parity 1, stop 0; otherwise rate 3, parity 0,
						// stop 1. Assignments that change an index raise that list's
						// SelectedIndexChanged handler.
						bool isRTU = IsFastRTU();
						bool is38 = IsSX();
						UpdateCommportList();
						SetBoardrateList(isRTU, is38);
						if(IsKeypadPort())
						{

							RateList.SelectedIndex = 7;
							ParityList.SelectedIndex = 1;
							StopList.SelectedIndex = 0;
						}
						else
						{
							RateList.SelectedIndex = 3;
							ParityList.SelectedIndex = 0;
							StopList.SelectedIndex = 1;
						}

						// UpdateEnable then decides which fields are visible and may override the
						// parity and stop defaults.
						UpdateEnable();
						UpdateHelpString();
						break;
					}
				case (int)enSET_MODE.MODE_RESULT:			// 結果の確認
					{
						ShowResultData();
						break;
					}
				default:
					{
						break;
					}
			}
		}

		/// <summary>
		/// OK exists only on the result page, where Forward is hidden; Back is disabled only on the
		/// first page.
		/// </summary>
		private void SetButtonMode(int inMode)
		{
			if(inMode == (int)enSET_MODE.MODE_RESULT)
			{
				this.btnOK.Enabled = true;
				this.btnOK.Visible = true;
			}
			else
			{
				this.btnOK.Enabled = false;
				this.btnOK.Visible = false;
			}

			if(inMode == (int)enSET_MODE.MODE_RESULT)
			{
				this.btnFoward.Visible = false;
			}
			else
			{
				this.btnFoward.Visible = true;
			}

			if(inMode == (int)enSET_MODE.MODE_MODEL)
			{
				this.btnBack.Enabled = false;
			}
			else
			{
				this.btnBack.Enabled = true;
			}
		}

		/// <summary>
		/// Decides whether the port page follows the type page: always for IMAGE_COMM_INV_1, for
		/// IMAGE_USB_TP and IMAGE_USB_INV only with Mode_Fast, and for IMAGE_USB_TP_INV only with
		/// Mode_Normal. TYPE_NO_SELECT gives false.
		/// </summary>
		private bool IsCommSetting()
		{
			bool ret = false;
			if(this.mNowType == (int)enPIC_IMAGE_NUM.IMAGE_COMM_INV_1)
			{
				return true;
			}
			else if(this.mNowType == (int)enPIC_IMAGE_NUM.IMAGE_USB_TP)
			{
				if(IsFastRTU())
				{
					return true;
				}
			}
			else if (this.mNowType == (int)enPIC_IMAGE_NUM.IMAGE_USB_TP_INV)
			{
				if (IsSX () ) {
					return true;
				}
			}
			else
			{
				if(this.mNowType == (int)enPIC_IMAGE_NUM.IMAGE_USB_INV)
				{
					if(IsFastRTU())
					{
						return true;
					}
				}
			}
			return ret;
		}

		// 拡張タッチパネルの設定が必要かどうか
		private bool IsTpSetting()
		{
			// True when the keypad page is needed: types IMAGE_USB_TP_INV and IMAGE_USB_TP with
			// Mode_Fast. For IMAGE_USB_TP without Mode_Fast it returns false but also checks
			// tpTPE1U and sets mNowKeypad to KP_E1U, so the summary and GetKeypad report KP_E1U
			// although the keypad page is skipped.
			bool ret = false;
			if(this.mNowType == (int)enPIC_IMAGE_NUM.IMAGE_USB_TP_INV)
			{
				if(IsFastRTU())
				{
					return true;
				}
			}
			if(this.mNowType == (int)enPIC_IMAGE_NUM.IMAGE_USB_TP)
			{
				if(IsFastRTU())
				{
					return true;
				}
				else
				{
					// インバータ直接接続は通信ソフトが動かないのでＦＲＮＬＯＡＤを動かすことにした・・・
					this.tpTPE1U.Checked = true;
					this.mNowKeypad = (int)enKEYPAD_TYPE.KP_E1U;
				}
			}
			return ret;
		}

		/// <summary>
		/// IsFastRTU and IsSX read the two protocol radios; both are false when neither radio is
		/// checked.
		/// </summary>
		private bool IsFastRTU()
		{
			return (this.Mode_Fast.Checked);
		}
		private bool IsSX()
		{
			return (this.Mode_Normal.Checked);
		}

		/// <summary>
		/// True only for IMAGE_COMM_INV_1; UpdateHelpString passes the negation to GetHelpMessage.
		/// </summary>
		private bool Is485()
		{
			return (mNowType == (int)enPIC_IMAGE_NUM.IMAGE_COMM_INV_1);
		}
		/// <summary>
		/// True when Mode_Fast is checked and the type is anything other than IMAGE_COMM_INV_1,
		/// including no selection (-1); the port page then offers only a port choice.
		/// </summary>
		private bool IsKeypadPort()
		{
			bool ss = false;
			if(IsFastRTU() && (mNowType != (int)enPIC_IMAGE_NUM.IMAGE_COMM_INV_1))
			{
				ss = true;
			}
			return ss;
		}

		/// <summary>
		/// Redraws both protocol radios in colour or grey by their Checked state and re-evaluates
		/// Forward for the current page; every protocol change ends here.
		/// </summary>
		private void ModeCheckView()
		{
			string aPath = GetModePicPath((int)enSET_MODE.MODE_MODEL);
			SetOptionImage(this.Mode_Normal, aPath, this.Mode_Normal.Checked);
			aPath = GetModePicPath((int)enSET_MODE.MODE_TYPE);
			SetOptionImage(this.Mode_Fast, aPath, this.Mode_Fast.Checked);
			this.btnFoward.Enabled = this.IsPageSettingOK(this.mMode);
		}

		/// <summary>
		/// Chooses one of three layouts for the port page. For a keypad port, only the port list
		/// and the search button. For Mode_Normal with IMAGE_USB_TP_INV, only the station address.
		/// Otherwise the group shows address, port and rate. Mode_Normal then hides parity and stop
		/// and fixes them at 1 and 0. Other protocols show parity, and show stop only when parity
		/// index 0 is chosen.
		/// </summary>
		private void UpdateEnable()
		{
			if(this.IsKeypadPort())
			{
				this.labStAddr.Visible = this.comboNum.Visible = false;
				this.groupBox.Visible = true;
				this.labCommport.Visible = this.CommPortList.Visible = true;
				this.labBitRate.Visible = this.RateList.Visible = false;
				this.labParity.Visible = this.ParityList.Visible = false;
				this.labStopBit.Visible = this.StopList.Visible = false;
				this.btnFindComm.Visible = true;
			}
			else
			{
				this.btnFindComm.Visible = false;
				if(IsSX() && (mNowType == (int)enPIC_IMAGE_NUM.IMAGE_USB_TP_INV))
				{
					this.labStAddr.Visible = this.comboNum.Visible = true;
					this.groupBox.Visible = false;
					this.labCommport.Visible = this.CommPortList.Visible = false;
					this.labBitRate.Visible = this.RateList.Visible = false;
					this.labParity.Visible = this.ParityList.Visible = false;
					this.labStopBit.Visible = this.StopList.Visible = false;
				}
				else
				{
					this.groupBox.Visible = true;
					if(IsSX())
					{
						this.labStAddr.Visible = this.comboNum.Visible = true;
						this.labCommport.Visible = this.CommPortList.Visible = true;
						this.labBitRate.Visible = this.RateList.Visible = true;
						this.labParity.Visible = this.ParityList.Visible = false;
						this.labStopBit.Visible = this.StopList.Visible = false;

						// Changing these indices raises the parity and stop handlers, which call
						// UpdateEnable again; on that pass the indices already hold these values,
						// so no further event follows.
						ParityList.SelectedIndex = 1;
						StopList.SelectedIndex = 0;
					}
					else
					{
						this.labStAddr.Visible = this.comboNum.Visible = true;
						this.labCommport.Visible = this.CommPortList.Visible = true;
						this.labBitRate.Visible = this.RateList.Visible = true;
						this.labParity.Visible = this.ParityList.Visible = true;

						// Parity index 0 makes stop bits selectable; any other parity, or none,
						// hides stop bits and resets them to the first entry. For example, parity
						// 2 hides StopList and selects stop index 0.
						switch(ParityList.SelectedIndex)
						{
							case 0:
								{
									labStopBit.Visible = StopList.Visible = true;
									break;
								}
							case -1:
							case 2:
							default:
								{
									labStopBit.Visible = StopList.Visible = false;
									if(this.StopList.Items.Count > 0)
									{
										StopList.SelectedIndex = 0;
									}
									break;
								}
						}
						labStopBit.Visible = labStopBit.Visible;

					}
				}
			}
		}

		/// <summary>
		/// Clears CommPortList, asks the owner for port names and lets it add device details keyed
		/// by mIni.FindKey before listing them. Returns the number listed, or 0 when the owner
		/// returns null or an empty list; the previous selection is lost either way.
		/// </summary>
		private int UpdateCommportList()
		{
			List<string> aList = _SettingDlg.GetPortNameList();
			this.CommPortList.Items.Clear();
			if((aList != null) && (aList.Count > 0))
			{
				_SettingDlg.AddPortDeviceInfo(aList, this.mIni.FindKey);
				this.CommPortList.Items.AddRange(aList.ToArray());
				return (aList.Count);
			}
			return 0;
		}

		/// <summary>
		/// Sets the port-page tooltips from the owner's help text for the current connection,
		/// protocol and selected indices; parity and stop pass -1 when their combo is disabled.
		/// Entries 1–3 of the returned list go to rate, parity and stop. The address tooltip stays
		/// empty until an address is chosen.
		/// </summary>
		private void UpdateHelpString()
		{
			List<string> aString = ALRIRIO.CommunicationForm.GetHelpMessage(!Is485(), IsSX(),
															RateList.SelectedIndex,
															ParityList.Enabled ? ParityList.SelectedIndex : -1,
															StopList.Enabled ? StopList.SelectedIndex : -1);
			string aStr = "";
			if(comboNum.SelectedIndex != -1)
			{
				aStr = string.Format("[y01][y11]= {0}", comboNum.Text);
			}

			WizardToolTip.SetToolTip(comboNum, aStr);
			WizardToolTip.SetToolTip(RateList, aString[1]);
			WizardToolTip.SetToolTip(ParityList, aString[2]);
			WizardToolTip.SetToolTip(StopList, aString[3]);
		}

		/// <summary>
		/// Returns the first selected row, or -1 when none is selected; MultiSelect is off in the
		/// designer, so at most one row is selected.
		/// </summary>
		private int GetKisyuIndex()
		{
			int ret;
			ListView.SelectedIndexCollection aList = this.KisyuCombo.SelectedIndices;
			if((aList == null) || (aList.Count == 0))
			{
				ret = TYPE_NO_SELECT;
			}
			else
			{
				ret = aList[0];
			}
			return ret;
		}

		/// <summary>
		/// The first checked radio wins in the order Type_01 to Type_04; the result is the
		/// enPIC_IMAGE_NUM value, or -1.
		/// </summary>
		private int GetTypeSelection()
		{
			int ret;
			if(this.Type_01.Checked)
			{
				ret = (int)enPIC_IMAGE_NUM.IMAGE_USB_TP_INV;
			}
			else if(this.Type_02.Checked)
			{
				ret = (int)enPIC_IMAGE_NUM.IMAGE_USB_INV;
			}
			else if(this.Type_03.Checked)
			{
				ret = (int)enPIC_IMAGE_NUM.IMAGE_USB_TP;
			}
			else if(this.Type_04.Checked)
			{
				ret = (int)enPIC_IMAGE_NUM.IMAGE_COMM_INV_1;
			}
			else
			{
				ret = TYPE_NO_SELECT;
			}
			return ret;
		}

		/// <summary>
		/// Null when no row is selected or the row is outside IniList; SetInitData then uses
		/// capability flags of 0.
		/// </summary>
		private CommIniSetting GetSetting()
		{
			CommIniSetting aSetting = null;
			int iIndex = GetKisyuIndex();
			if((0 <= iIndex) && (iIndex < this.mIni.IniList.Count))
			{
				aSetting = this.mIni.IniList[iIndex];
			}
			return aSetting;
		}

		/// <summary>
		/// Raised on check and on uncheck alike: the picture of the type in mNowType is greyed,
		/// this button's type becomes current and its picture turns to colour, then Forward is
		/// re-evaluated.
		/// </summary>
		private void Type_01_CheckedChanged(object sender, EventArgs e)
		{
			this.SetConnectImage(this.mNowType, false);
			this.mNowType = (int)enPIC_IMAGE_NUM.IMAGE_USB_TP_INV;
			this.SetConnectImage(this.mNowType, true);
			this.btnFoward.Enabled = this.IsPageSettingOK(this.mMode);
		}
		private void Type_02_CheckedChanged(object sender, EventArgs e)
		{
			this.SetConnectImage(this.mNowType, false);
			this.mNowType = (int)enPIC_IMAGE_NUM.IMAGE_USB_INV;
			this.SetConnectImage(this.mNowType, true);
			this.btnFoward.Enabled = this.IsPageSettingOK(this.mMode);
		}
		private void Type_03_CheckedChanged(object sender, EventArgs e)
		{
			this.SetConnectImage(this.mNowType, false);
			this.mNowType = (int)enPIC_IMAGE_NUM.IMAGE_USB_TP;
			this.SetConnectImage(this.mNowType, true);
			this.btnFoward.Enabled = this.IsPageSettingOK(this.mMode);
		}
		private void Type_04_CheckedChanged(object sender, EventArgs e)
		{
			this.SetConnectImage(this.mNowType, false);
			this.mNowType = (int)enPIC_IMAGE_NUM.IMAGE_COMM_INV_1;
			this.SetConnectImage(this.mNowType, true);
			this.btnFoward.Enabled = this.IsPageSettingOK(this.mMode);
		}


		/// <summary>
		/// Same pattern for the keypads with mNowKeypad; the previous keypad's picture is greyed
		/// first, and SetKeypadImage skips KP_SEL_NONE.
		/// </summary>
		private void tpTPE1U_CheckedChanged(object sender, EventArgs e)
		{
			this.SetKeypadImage(this.mNowKeypad, false);
			this.mNowKeypad = (int)enKEYPAD_TYPE.KP_E1U;
			this.SetKeypadImage(this.mNowKeypad, true);
			this.btnFoward.Enabled = this.IsPageSettingOK(this.mMode);
		}

		private void tpTPE2_CheckedChanged(object sender, EventArgs e)
		{
			this.SetKeypadImage(this.mNowKeypad, false);
			this.mNowKeypad = (int)enKEYPAD_TYPE.KP_E2;
			this.SetKeypadImage(this.mNowKeypad, true);
			this.btnFoward.Enabled = this.IsPageSettingOK(this.mMode);
		}

		private void tpTPA2_CheckedChanged(object sender, EventArgs e)
		{
			this.SetKeypadImage(this.mNowKeypad, false);
			this.mNowKeypad = (int)enKEYPAD_TYPE.KP_A2;
			this.SetKeypadImage(this.mNowKeypad, true);
			this.btnFoward.Enabled = this.IsPageSettingOK(this.mMode);
		}

		/// <summary>
		/// Searches for the port the device is attached to. The port list is rebuilt first; with no
		/// ports a warning is shown, its text chosen by whether a keypad is selected.
		/// </summary>
		private void btnFindComm_Click(object sender, EventArgs e)
		{
			List<string> aList = new List<string>();
			if(UpdateCommportList() == 0)
			{
				System.String msg;
				if(mNowKeypad != -1)
				{
					msg = Resources.WarnMsg_NotFound_PortList;
				}
				else
				{
					msg = Resources.WarnMsg_NotFound_INVPortList;
				}
				Common.dispWarning(msg);
				return;
			}

			using(new CommonParts.WaitCursor())
			{
				// DoEvents lets the form repaint with the wait cursor before the owner's search
				// runs. The owner's bInvCommCheck is set to true only when no keypad is selected.
				Application.DoEvents();

				// 検索条件を指定してKeyPadにつながれたポートを探す
				_SettingDlg.bInvCommCheck = (mNowKeypad != (int)enKEYPAD_TYPE.KP_SEL_NONE) ? false : true;

				aList = _SettingDlg.GetFastTpList(true);

				// Only the first found port is used. Its number is compared with the number in
				// each listed name, so a found port numbered 3 selects the list item whose number
				// is 3. On a match the item is selected and mIsCommChecked becomes true; with no
				// match the method ends without a message.
				if(aList.Count != 0)
				{
					int iPort = CommonParts.Common.NumberStrToInt(aList[0]);

					for(int ii = 0; ii < CommPortList.Items.Count; ii++)
					{
						int jj = CommonParts.Common.NumberStrToInt(CommPortList.Items[ii] as string);
						if(iPort == jj)
						{
							CommPortList.SelectedIndex = ii;
							mIsCommChecked = true;
							return;
						}
					}
				}
				else
				{
					System.String msg;
					if(mNowKeypad != -1)
					{
						msg = Resources.WarnMsg_NotFound_KeypadPort;
					}
					else
					{
						msg = Resources.WarnMsg_NotFound_InverterPort;
					}
					Common.dispWarning(msg);
				}
			}
		}

		/// <summary>
		/// Port and address changes refresh the tooltips and Forward. Rate, parity and stop changes
		/// also rerun UpdateEnable, because parity decides whether stop bits are shown.
		/// </summary>
		private void CommPortList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateHelpString();
			this.btnFoward.Enabled = this.IsPageSettingOK(this.mMode);
		}

		private void RateList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateEnable();
			UpdateHelpString();
			this.btnFoward.Enabled = this.IsPageSettingOK(this.mMode);
		}

		private void ParityList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateEnable();
			UpdateHelpString();
			this.btnFoward.Enabled = this.IsPageSettingOK(this.mMode);
		}

		private void StopList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateEnable();
			UpdateHelpString();
			this.btnFoward.Enabled = this.IsPageSettingOK(this.mMode);
		}

		private void comboNum_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateHelpString();
			this.btnFoward.Enabled = this.IsPageSettingOK(this.mMode);
		}

		/// <summary>
		/// Applies the chosen model's capabilities to the protocol radios and shows the model's
		/// picture from PicPath. KisyuIndex -2 marks an IsDataInTP model: its protocol radios are
		/// hidden, and the protocol is later set from the keypad.
		/// </summary>
		private void KisyuCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			CommIniSetting aSetting = GetSetting();

			if(aSetting != null)
			{
				string aPath = System.IO.Path.Combine(GetBasePath(), mIni.ImagePath, aSetting.PicPath);
				if(System.IO.File.Exists(aPath))
				{
					picModel.Image = Image.FromFile(aPath);
				} else {
					picModel.Image = null;
				}

				if(aSetting.KisyuIndex == -2)
				{
					IsDataInTP = true;
					this.Mode_Normal.Visible = false;
					this.Mode_Fast.Visible = false;
				}
				else
				{
					IsDataInTP = false;
					this.Mode_Normal.Visible = true;
					this.Mode_Fast.Visible = true;

					// FastType picks the protocol choice: 0 forces Mode_Normal, 1 forces
					// Mode_Fast, 2 enables both with neither checked so the user must choose, and
					// any other value disables both. Changing Checked raises the
					// Mode_*_CheckedChanged handlers.
					if(aSetting.FastType == 0)
					{
						this.Mode_Normal.Enabled = true;
						this.Mode_Fast.Enabled = false;

						this.Mode_Fast.Checked = false;
						this.Mode_Normal.Checked = true;
					}
					else if(aSetting.FastType == 1)
					{
						this.Mode_Normal.Enabled = false;
						this.Mode_Fast.Enabled = true;

						this.Mode_Normal.Checked = false;
						this.Mode_Fast.Checked = true;
					}
					else if(aSetting.FastType == 2)
					{
						this.Mode_Normal.Enabled = true;
						this.Mode_Fast.Enabled = true;

						this.Mode_Normal.Checked = false;
						this.Mode_Fast.Checked = false;
					}
					else
					{
						this.Mode_Normal.Enabled = false;
						this.Mode_Fast.Enabled = false;

						this.Mode_Normal.Checked = false;
						this.Mode_Fast.Checked = false;
					}
				}
			}
			else
			{
				// With no row selected, both protocol radios are disabled and cleared.
				this.Mode_Normal.Enabled = false;
				this.Mode_Fast.Enabled = false;

				this.Mode_Normal.Checked = false;
				this.Mode_Fast.Checked = false;
			}
			// Refreshes once more so that the pictures and Forward match the final radio state.
			ModeCheckView();
		}

		private void Mode_Fast_CheckedChanged(object sender, EventArgs e)
		{
			ModeCheckView();
		}

		private void Mode_Normal_CheckedChanged(object sender, EventArgs e)
		{
			ModeCheckView();
		}

		/// <summary>
		/// On the first page Cancel closes at once; on later pages the user must first confirm that
		/// the choices are discarded. Setting DialogResult closes the modal dialog.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			if(this.mMode != (int)enSET_MODE.MODE_MODEL)
			{
				if(Common.dispInfoOKCancel(this.Text + "\r\n" + Resources.WarnMsg_NoSaveCancel)
					!= System.Windows.Forms.DialogResult.OK)
				{
					return;
				}
			}
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		/// <summary>
		/// OK is visible only on the result page, so it closes the dialog after the last page of a
		/// wizard path.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
		#endregion

		#region ダイアログの値取得
		/// <summary>
		/// True for the three USB connection types (IMAGE_USB_TP_INV, IMAGE_USB_INV, IMAGE_USB_TP)
		/// with either protocol; false for IMAGE_COMM_INV_1 and for no selection.
		/// </summary>
		public bool USBCheck()
		{
			bool ret = false;
			if(IsSX())
			{
				switch(this.mNowType)
				{
					case (int)enPIC_IMAGE_NUM.IMAGE_USB_TP_INV:
						ret = true;
						break;
					case (int)enPIC_IMAGE_NUM.IMAGE_USB_INV:
						ret = true;
						break;
					case (int)enPIC_IMAGE_NUM.IMAGE_USB_TP:
						ret = true;
						break;
					case (int)enPIC_IMAGE_NUM.IMAGE_COMM_INV_1:
						break;
				}
			}
			else
			{
				switch(this.mNowType)
				{
					case (int)enPIC_IMAGE_NUM.IMAGE_USB_TP_INV:
						ret = true;
						break;
					case (int)enPIC_IMAGE_NUM.IMAGE_USB_INV:
						ret = true;
						break;
					case (int)enPIC_IMAGE_NUM.IMAGE_USB_TP:
						ret = true;
						break;
					case (int)enPIC_IMAGE_NUM.IMAGE_COMM_INV_1:
						break;
				}
			}
			return ret;
		}
		/// <summary>
		/// The station address text, converted by Common.NumberStrToInt.
		/// </summary>
		public int GetSelectedAddr()
		{
			return CommonParts.Common.NumberStrToInt(this.comboNum.Text);
		}

		/// <summary>
		/// The port text converted the same way; GetCommportName returns the text as listed,
		/// including any device details the owner added.
		/// </summary>
		public int GetCommportNum()
		{
			int ret = CommonParts.Common.NumberStrToInt(this.CommPortList.Text);
			return ret;
		}

		public string GetCommportName()
		{
			return this.CommPortList.Text;
		}

		/// <summary>
		/// 0 for Mode_Normal, 1 otherwise, including when no protocol radio is checked.
		/// </summary>
		public int GetMode()
		{
			if(IsSX())
			{
				return 0;
			}
			return 1;
		}

		public int GetKeypad()
		{
			return this.mNowKeypad;
		}

		/// <summary>
		/// The out values are list positions, not rates or bit counts, and they are set even when
		/// the result is false, which happens when any of the three is -1.
		/// </summary>
		public bool GetCommportSetting(out int oRate, out int oPari, out int oStop)
		{
			bool ret = true;
			oRate = this.RateList.SelectedIndex;
			oPari = this.ParityList.SelectedIndex;
			oStop = this.StopList.SelectedIndex;

			if(this.RateList.SelectedIndex == TYPE_NO_SELECT)
			{
				ret = false;
			}
			else if(this.ParityList.SelectedIndex == TYPE_NO_SELECT)
			{
				ret = false;
			}
			else if(this.StopList.SelectedIndex == TYPE_NO_SELECT)
			{
				ret = false;
			}
			return ret;
		}


		/// <summary>
		/// Builds the summary from mSetModeList, so only visited pages appear, in visit order; the
		/// result page is never in the list. Each page gives a "[ title ]" header, detail lines
		/// indented by four spaces, and a blank line.
		/// </summary>
		private void ShowResultData()
		{
			List<string> aString = new List<string>();

			string aLine;
			string aAddStr = "    ";
			int jj;
			for(int ii=0; ii<this.mSetModeList.Count; ii++)
			{
				jj = this.mSetModeList[ii];
				aLine = "[ ";
				aLine += this.mPageCtrl.GetTabPageTitle(jj);
				aLine += " ]";
				aString.Add(aLine);

				switch(jj)
				{
					case (int)enSET_MODE.MODE_MODEL:		// 機種選択
						aLine = aAddStr;
						aLine += Resources.Str_Invmodel;
						aLine += " : ";
						// mNowKisyuIndex was committed when the model page was left, so it indexes
						// IniList here. The protocol line shows item 0 of the owner's protocol
						// list for Mode_Normal and item 1 otherwise.
						aLine += this.mIni.IniList[mNowKisyuIndex].KisyuName;
						aString.Add(aLine);

						aLine = aAddStr;
						aLine += _SettingDlg.GetCtrlText("Protocol_Label");
						aLine += " : ";
						if(IsSX())
						{
							aLine += _SettingDlg.GetListCtrlText("Protocol_comboBox", 0);
						}
						else
						{
							aLine += _SettingDlg.GetListCtrlText("Protocol_comboBox", 1);
						}
						aString.Add(aLine);

						break;
					case (int)enSET_MODE.MODE_TYPE:			// 接続形態
						aLine = aAddStr;
						// The owner's USB list item depends on type and protocol: IMAGE_USB_INV
						// gives 0; IMAGE_USB_TP gives 2 with Mode_Normal, else 4; IMAGE_USB_TP_INV
						// (the final else) gives 1 or 3. IMAGE_COMM_INV_1 shows only the caption
						// of the owner's RS485_Radio control.
						if(this.mNowType == (int)enPIC_IMAGE_NUM.IMAGE_USB_INV)
						{
							aLine += _SettingDlg.GetCtrlText("USB_Radio");
							aLine += " : ";
							aLine += _SettingDlg.GetListCtrlText("USB_comboBox", 0);
						}
						else if(this.mNowType == (int)enPIC_IMAGE_NUM.IMAGE_USB_TP)
						{
							aLine += _SettingDlg.GetCtrlText("USB_Radio");
							aLine += " : ";
							if(IsSX())
							{
								aLine += _SettingDlg.GetListCtrlText("USB_comboBox", 2);
							}else
							{
								aLine += _SettingDlg.GetListCtrlText("USB_comboBox", 4);
							}

						}
						else if(this.mNowType == (int)enPIC_IMAGE_NUM.IMAGE_COMM_INV_1)
						{
							aLine += _SettingDlg.GetCtrlText("RS485_Radio");
						}
						else
						{
							if(IsSX())
							{
								aLine += _SettingDlg.GetCtrlText("USB_Radio");
								aLine += " : ";
								aLine += _SettingDlg.GetListCtrlText("USB_comboBox", 1);
							}
							else
							{
								aLine += _SettingDlg.GetCtrlText("USB_Radio");
								aLine += " : ";
								aLine += _SettingDlg.GetListCtrlText("USB_comboBox", 3);
							}
						}
						aString.Add(aLine);
						break;
					case (int)enSET_MODE.MODE_TP:			// タッチパネル選択
						aLine = aAddStr;
						aLine += this.mIni.TpName(this.mNowKeypad);
						aString.Add(aLine);
						break;
					case (int)enSET_MODE.MODE_COMM:			// 通信条件
						// The lines match what UpdateEnable shows. Mode_Normal always lists the
						// address and adds port, rate, parity and stop only for IMAGE_COMM_INV_1.
						// Other protocols list all five for IMAGE_COMM_INV_1 and only the port
						// otherwise. "&" is removed from label captions because WinForms uses it
						// to mark the access key.
						if(IsSX())
						{
							aLine = aAddStr;
							aLine += this.labStAddr.Text.Trim();
							aLine += " : ";
							aLine += this.comboNum.Text;
							aString.Add(aLine);

							if(this.mNowType == (int)enPIC_IMAGE_NUM.IMAGE_COMM_INV_1)
							{
								aLine = aAddStr;
								aLine += this.labCommport.Text.Replace("&", "");
								aLine += " : ";
								aLine += this.CommPortList.Text;
								aString.Add(aLine);

								aLine = aAddStr;
								aLine += this.labBitRate.Text.Replace("&", "");
								aLine += " : ";
								aLine += this.RateList.Text;
								aString.Add(aLine);

								aLine = aAddStr;
								aLine += this.labParity.Text.Replace("&", "");
								aLine += " : ";
								aLine += this.ParityList.Text;
								aString.Add(aLine);

								aLine = aAddStr;
								aLine += this.labStopBit.Text.Replace("&", "");
								aLine += " : ";
								aLine += this.StopList.Text;
								aString.Add(aLine);

							}
						}
						else
						{
							if(this.mNowType == (int)enPIC_IMAGE_NUM.IMAGE_COMM_INV_1)
							{
								aLine = aAddStr;
								aLine += this.labStAddr.Text.Trim();
								aLine += " : ";
								aLine += this.comboNum.Text;
								aString.Add(aLine);

								aLine = aAddStr;
								aLine += this.labCommport.Text.Replace("&", "");
								aLine += " : ";
								aLine += this.CommPortList.Text;
								aString.Add(aLine);

								aLine = aAddStr;
								aLine += this.labBitRate.Text.Replace("&", "");
								aLine += " : ";
								aLine += this.RateList.Text;
								aString.Add(aLine);

								aLine = aAddStr;
								aLine += this.labParity.Text.Replace("&", "");
								aLine += " : ";
								aLine += this.ParityList.Text;
								aString.Add(aLine);

								aLine = aAddStr;
								aLine += this.labStopBit.Text.Replace("&", "");
								aLine += " : ";
								aLine += this.StopList.Text;
								aString.Add(aLine);
							}
							else
							{
								aLine = aAddStr;
								aLine += this.labCommport.Text.Replace("&", "");
								aLine += " : ";
								aLine += CommPortList.Text;
								aString.Add(aLine);
							}
						}
						break;
				}
				aString.Add("");
			}
			this.textResult.Lines = aString.ToArray();
		}

		/// <summary>
		/// Each hover sets a tooltip on the whole list showing the hovered row's model name; the
		/// row index matches IniList because SetKisyuList builds the rows in IniList order.
		/// </summary>
		private void KisyuCombo_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
		{
			ToolTip aTip = new ToolTip();
			aTip.SetToolTip(KisyuCombo, this.mIni.IniList[e.Item.Index].KisyuName);
		}
		#endregion
	}
}
