/*
 * Walks the user through four linked drop-down lists (type, region select, voltage and capacity),
 * each filled from comma-separated text that the loader API writes into a 500-byte buffer.
 * Changing a higher list clears the lists below it and resets their cached indices to -1. Each
 * GotFocus handler refills its list at index 0 when the list is empty, so the chain runs type,
 * then select, then voltage, then capacity. Choosing a type also fetches a definition file path
 * and default indices from Loader_Func_Default_INV. The OK button is enabled only after a capacity
 * or INVCapa selection change, and only when the capacity text passes IsEnableCapaListItem.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using static ALRIRIO.Class.CINIread;

namespace AlmeTo
{
	public class Dialog_Initialization : Form
	{
        /// <summary>
        /// The last type index this form has handled, or -1 for none. The type handler compares it
        /// with SelectedIndex so that the reset work runs only on a real change.
        /// </summary>
        private int typeIndexNo = -1;
        /// <summary>
        /// When true, the type list shows m_CustomInvList, where every type that is not custom is a
        /// single space. Picking one of those shows a warning and keeps OK disabled.
        /// </summary>
        private bool m_bCustomizableOnly;
        /// <summary>
        /// Set by the type handler. The capacity handler enables OK only while this is true.
        /// </summary>
        private bool m_bOKEnable;

        const string INI_XLOADER_PATH = "XLoader.ini";
        const string INI_INVERTERTYPE_SECTION = "InverterType";
        const string INI_INVERTER_KEY = "Inverter{0}";
        const string INI_INVERTER_DIR_KEY = "InverterDir{0}";

        /// <summary>
        /// Both arrays are built together by GetList_comboBox_Type and have the same length.
        /// AddComboBox_Type sizes its loop from m_NormalInvList alone, so the two must stay
        /// parallel.
        /// </summary>
        private string[] m_NormalInvList;
        private string[] m_CustomInvList;

        const string INI_REGION_SECTION = "Region";
        const string INI_REGION_EDIT_ENABLE = "EditEnable";
        /// <summary>
        /// Any non-zero integer under Region/EditEnable turns this on. A missing or non-numeric
        /// value leaves it false, because the parse exception is swallowed.
        /// </summary>
        private bool m_RegionEdit;

		private System.ComponentModel.IContainer components = null;

		private Button button_OK;
		private Button button_Cancel;
		private ComboBox comboBox_Capacity;
		private Label label_Capacity;
		private ComboBox comboBox_Voltage;
		private Label label_Voltage;
		private Label label1;
		private PictureBox Icon_Box;
		private ComboBox comboBox_Type;
		private Label label2;
		private ComboBox comboBox_Select;
		private Label label3;
		private Button FIT_button_Change;
		private Label label_NowFileData;
		private Label FIT_label_NowFile;
		private Label label_ReadDateData;
		private Label FIT_label_ReadDate;
        private ComboBox comboBox_INVCapa;
        private Label label_INVCapa;
        /// <summary>
        /// Holds the whole decoded 500-byte buffer, so it can carry trailing '\0' characters. Every
        /// reader cuts it at the first '\0' or trims the zeros.
        /// </summary>
        private string filePath = "";
        /// <summary>
        /// Holds the ID that GetRegionInnerIndex returns for the text before ':' in the select
        /// item. It is -1 after the list is cleared.
        /// </summary>
        private int selectIndexNo = -1;
        private int INVCapaIndexNo = -1;
        private int voltageIndexNo = -1;
        private int capaIndexNo = -1;
        /// <summary>
        /// Shown in label1 in custom-only mode when it is not empty. Otherwise a resource string is
        /// shown.
        /// </summary>
        private String m_strMessage = string.Empty;

		//constructor
        /// <summary>
        /// This constructor always runs with m_bCustomizableOnly false, so the custom-only type
        /// list and messages are not used here.
        /// </summary>
        public Dialog_Initialization()
            : this(false)
		{
		}

		/// <summary>
		/// The order of steps matters. The INI setting decides whether the select list is enabled,
		/// and the type name arrays must be loaded before the Load event calls AddComboBox_Type.
		/// </summary>
		public Dialog_Initialization(bool bCustom)
		{
            m_bCustomizableOnly = bCustom;
            m_RegionEdit = false;
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			//Dialogの大きさを変えられないように
			this.FormBorderStyle = FormBorderStyle.FixedSingle;

			//message box picture
			this.Icon_Box.Image = SystemIcons .Question.ToBitmap();

			//event define
			this.comboBox_Type.GotFocus += new EventHandler(comboBox_Type_GotFocus);
			this.comboBox_Select.GotFocus += new EventHandler(comboBox_Select_GotFocus);
			this.comboBox_Voltage.GotFocus += new EventHandler(comboBox_Voltage_GotFocus);
			this.comboBox_Capacity.GotFocus += new EventHandler(comboBox_Capacity_GotFocus);
			this.comboBox_Type.SelectedIndexChanged += new EventHandler(comboBox_Type_SelectedIndexChanged);
			this.comboBox_Select.SelectedIndexChanged += new EventHandler(comboBox_Select_SelectedIndexChanged);
            this.comboBox_INVCapa.SelectedIndexChanged += new EventHandler(comboBox_INVCapa_SelectedIndexChanged);
			this.comboBox_Voltage.SelectedIndexChanged += new EventHandler(comboBox_Voltage_SelectedIndexChanged);
			this.comboBox_Capacity.SelectedIndexChanged += new EventHandler(comboBox_Capacity_SelectedIndexChanged);
            // The INI file is looked up in the folder of the running executable.
            ALRIRIO.Class.CINIread.cIni iniFile = new ALRIRIO.Class.CINIread.cIni(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, INI_XLOADER_PATH));

            string EditEnable = iniFile.GetIniString(INI_REGION_SECTION, INI_REGION_EDIT_ENABLE);
            m_RegionEdit = false;
            try
            {
                // For example, "1" sets the flag and "0" leaves it false. An empty string throws
                // and also leaves it false.
                if (int.Parse(EditEnable) != 0)
                    m_RegionEdit = true;
            }
            catch {}

            this.comboBox_Select.Enabled = m_RegionEdit;

            //comboBox_Typeリスト取得
            GetList_comboBox_Type();
		}

		private void comboBox_Type_GotFocus(object sender, EventArgs e)
		{
			if(this.comboBox_Type.Items.Count==0)
				typeIndexNo = this.comboBox_Type.SelectedIndex;
		}

        /// <summary>
        /// Fills the select list only when it is empty, selecting item 0, and then caches the
        /// converted region ID.
        /// </summary>
        private void comboBox_Select_GotFocus(object sender, EventArgs e)
        {
            if (this.comboBox_Select.Items.Count == 0)
            {
                AddComboBox_Select(0);

                //追加によって先頭で変更になった場合
                if (comboBox_Select.SelectedIndex >= 0)
                {
                    //処理定義の領域IDに変換
                    selectIndexNo = ALRIRIO.Common.GetRegionInnerIndex(comboBox_Select.Text.Split(':')[0]);
                }
            }
        }

		/// <summary>
		/// Fills the select list first, because AddComboBox_Voltage reads SelectTikiIndex, which is
		/// -1 while the select list is empty.
		/// </summary>
		private void comboBox_Voltage_GotFocus(object sender, EventArgs e)
		{
			if(this.comboBox_Voltage.Items.Count==0)
			{
				comboBox_Select_GotFocus(sender,e);
				AddComboBox_Voltage(0);
				voltageIndexNo = this.comboBox_Voltage.SelectedIndex;
			}
		}

		private void comboBox_Capacity_GotFocus(object sender, EventArgs e)
		{
			if(this.comboBox_Capacity.Items.Count==0)
			{
				AddComboBox_Capacity(0);
				capaIndexNo = this.comboBox_Capacity.SelectedIndex;
			}
		}

		/// <summary>
		/// Runs the reset only when the index differs from typeIndexNo. It fetches the definition
		/// file for the type, clears the three dependent lists and disables OK. It then sets the
		/// info text and the OK flag, and finally refills the dependent lists from the defaults
		/// through SetDefaultIndex.
		/// </summary>
		private void comboBox_Type_SelectedIndexChanged(object sender, EventArgs e)
		{
			//select model & capacity list
			if(typeIndexNo != this.comboBox_Type.SelectedIndex)
			{
				Byte[] bytes = new Byte[500];

				int file_nof = -1;

				unsafe
				{
					fixed(Byte *bytep = &bytes[0])
					{
						//readFilePath
						file_nof = ALRIRIO.API.Loader_Func_File_Search_Get(comboBox_Type.SelectedIndex, (char*)bytep, bytes.Length);
					}

				}
				// A return value of 13 is the case treated as "definition file not found".
				if(file_nof != 13)
				{
					// Encoding.Default decodes the whole buffer, trailing zeros included. Only the
					// label gets the cut-off text.
					filePath = Encoding.Default.GetString(bytes);

					label_NowFileData.Text = ALRIRIO.Common.GetViewStrDefFileName(filePath.Split('\0')[0]);
					ReMoveComboBox_Select();
					ReMoveComboBox_Voltage();
					ReMoveComboBox_Capacity();

					comboBox_Select.Enabled = m_RegionEdit;
					comboBox_Voltage.Enabled = false;
					comboBox_Capacity.Enabled = false;

					SetOkButton(false);					
				}
				else
				{
                    ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_DefineFileNotFound);
					// Reassigning the index raises this handler again. Because typeIndexNo already
					// equals it, the reset block is skipped on that pass.
					comboBox_Type.SelectedIndex = typeIndexNo;
				}
			}

			//set info filed
			if (m_bCustomizableOnly)
			{
				// Types that are not custom appear as " " in m_CustomInvList, and
				// IsNullOrWhiteSpace catches exactly those.
				if (!String.IsNullOrWhiteSpace(comboBox_Type.SelectedItem.ToString()))
				{
					label1.Text = !String.IsNullOrEmpty(m_strMessage )?m_strMessage:(ALRIRIO.Properties.Resources.Str_SelectVoltCapa);
					Icon_Box.Image = SystemIcons.Question.ToBitmap();

					m_bOKEnable = true;
				}
				else
				{
                    label1.Text = ALRIRIO.Properties.Resources.WarnMsg_DisableCustomizeLogic;
					Icon_Box.Image = SystemIcons.Warning.ToBitmap();

					m_bOKEnable = false;

					SetOkButton(false);
				}
			}
			else
				m_bOKEnable = true;

			// This is recorded before SetDefaultIndex, so events raised while the lists refill see
			// the current type.
			typeIndexNo = comboBox_Type.SelectedIndex;
			SetDefaultIndex(typeIndexNo);
		}

        /// <summary>
        /// When the select index changes, it clears voltage and capacity, hides the INVCapa
        /// controls and disables OK. It then recomputes the region ID and refills voltage through
        /// its GotFocus handler.
        /// </summary>
        private void comboBox_Select_SelectedIndexChanged(object sender, EventArgs e)
        {
            //モデル違い
            if (selectIndexNo != comboBox_Select.SelectedIndex)
            {
                ReMoveComboBox_Voltage();
                ReMoveComboBox_Capacity();
                label_INVCapa.Visible = false;
                comboBox_INVCapa.Visible = false;

                comboBox_Voltage.Enabled = true;
                comboBox_Capacity.Enabled = false;
                SetOkButton(false);
            }
            //先頭ならモデル再算出（区域選択データが無かったとき規定値に置き換わるため）
            if (comboBox_Select.SelectedIndex >= 0)
            {
                //取得後に処理定義の領域IDに変換
                selectIndexNo = ALRIRIO.Common.GetRegionInnerIndex(comboBox_Select.Text.Split(':')[0]);
            }
            // On a change the voltage list was just cleared, so this refills it at once for the
            // new region, at index 0.
            comboBox_Voltage_GotFocus(sender, e);
        }

        private void comboBox_INVCapa_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (INVCapaIndexNo != this.comboBox_INVCapa.SelectedIndex)
            {
                SetOkButton(true);
            }
            INVCapaIndexNo = this.comboBox_INVCapa.SelectedIndex;
        }

		/// <summary>
		/// A new voltage clears the capacity list and disables OK until a capacity is chosen again.
		/// </summary>
		private void comboBox_Voltage_SelectedIndexChanged(object sender, EventArgs e)
		{
			//電圧違い
			if(voltageIndexNo != this.comboBox_Voltage.SelectedIndex)
			{
				ReMoveComboBox_Capacity();

				comboBox_Capacity.Enabled = true;
				SetOkButton(false);
			}
			voltageIndexNo = this.comboBox_Voltage.SelectedIndex;
			// Moving focus raises comboBox_Capacity's GotFocus, which refills the capacity list
			// that may have just been cleared.
			comboBox_Capacity.Focus();
		}

		private void comboBox_Capacity_SelectedIndexChanged(object sender, EventArgs e)
		{
			//容量違い
			if(capaIndexNo != this.comboBox_Capacity.SelectedIndex)
			{
				// This only allows OK. SetOkButton still checks the capacity text before enabling
				// the button.
				if (m_bOKEnable)
				{
					SetOkButton(true);
				}
				else
					SetOkButton(false);
			}
			capaIndexNo = this.comboBox_Capacity.SelectedIndex;
		}

		private void ReMoveComboBox_Select()
		{
			// Clears the text and then removes items from the front until the list is empty.
			// Setting the cache to -1 makes the next selection count as a change.
			while(0 < comboBox_Select.Items.Count)
			{
				comboBox_Select.Text = "";
				comboBox_Select.Items.RemoveAt(0);
			}
			selectIndexNo = -1;
		}


		private void ReMoveComboBox_Voltage()
		{
			while(0 < comboBox_Voltage.Items.Count)
			{
				comboBox_Voltage.Text = "";
				comboBox_Voltage.Items.RemoveAt(0);
			}
			voltageIndexNo = -1;
		}

		private void ReMoveComboBox_Capacity()
		{
			while(0 < comboBox_Capacity.Items.Count)
			{
				comboBox_Capacity.Text = "";
				comboBox_Capacity.Items.RemoveAt(0);
			}
			capaIndexNo = -1;
		}

        private bool IsCustomSplitKisyu(int inIndex)
        {
            return ALRIRIO.Common.IsCustomSheetKisyuByList(inIndex);
        }

		/// <summary>
		/// Rebuilds the items only when their count differs from the normal list length. Otherwise
		/// it rewrites the entries in place, because the custom flag may have changed. An index
		/// outside the item range is ignored, leaving the selection as it was.
		/// </summary>
		public void AddComboBox_Type(int index)
		{
            //set combo_type
			int i = 0;
		    if (comboBox_Type.Items.Count != m_NormalInvList.Length)
		    {
                comboBox_Type.Items.Clear();

                for (; i < m_NormalInvList.Length; i++)
                {
                    comboBox_Type.Items.Add(m_bCustomizableOnly ? m_CustomInvList[i] : m_NormalInvList[i]);
                }
		    }
            else
            {
                //Customizableフラグが違う可能性があるので更新
                ListItemUpdate_comboBox_Type(m_bCustomizableOnly);
            }

			//set select index
			if((index >= 0) && (index < comboBox_Type.Items.Count))
				comboBox_Type.SelectedIndex = index;
		}

		/// <summary>
		/// Reads the select strings for the current type index. The index must be -1 or below the
		/// item count, because ComboBox rejects other values. AddComboBox_Capacity is the only
		/// method that clamps.
		/// </summary>
		public void AddComboBox_Select(int index)
		{
            comboBox_Select.Items.Clear();

			//set combo_model
			Byte[] bytes = new Byte[500];
			int i = 0;
            int InvID = InvTypeIndex;
			string[] stringset;

			unsafe
			{
				fixed(Byte *bytep = &bytes[0])
				{
					//load comboModel of setting kisyu(Note Jis -> sjis)
                    ALRIRIO.API.Loader_Func_LangString_Get(InvID, bytes.Length, (char*)bytep);
				}
            }

            // The buffer is decoded with code page 932 and cut at the first '\0', then split on
            // ','. For example, "A,B\0\0…" gives the items "A" and "B".
            stringset = Encoding.GetEncoding(932).GetString(bytes).Split('\0');
            stringset = stringset[0].Split(',');

			// A buffer that starts with '\0' yields a single empty string, so the list stays empty
			// and nothing is selected.
			if(stringset[0] != "")
			{
				for(i = 0; i < stringset.Length; i++)
				{
					comboBox_Select.Items.Add(stringset[i]);
				}
				if(comboBox_Select.Items.Count != 0)
					comboBox_Select.SelectedIndex = index;
			}
		}

		/// <summary>
		/// The voltage list depends on both the type index and the region index from
		/// SelectTikiIndex, so the select list must be filled first.
		/// </summary>
		public void AddComboBox_Voltage(int index)
		{
			comboBox_Voltage.Items.Clear();
			//set combo_model
			Byte[] bytes = new Byte[500];
			int i = 0;
			int KisyuIndex = 0;
            int NowRegionCode = 0;
			string[] stringset;

			//取得機種取得
			KisyuIndex = InvTypeIndex;
            NowRegionCode = SelectTikiIndex;

			unsafe
			{
				fixed(Byte *bytep = &bytes[0])
				{
					//selectedKisyu voltage list
                    ALRIRIO.API.Loader_Func_VoltStringList_Get(NowRegionCode, KisyuIndex, bytes.Length, (char*)bytep);
				}
			}
			stringset = Encoding.GetEncoding(932).GetString(bytes).Split('\0');
            stringset = stringset[0].Split(',');

			if(stringset[0] != "")
			{
				for(i = 0; i < stringset.Length; i++)
				{
					comboBox_Voltage.Items.Add(stringset[i]);
				}
                if (comboBox_Voltage.Items.Count != 0)
					comboBox_Voltage.SelectedIndex = index;
			}
		}

		/// <summary>
		/// The capacity list depends on region, type and voltage. Unlike the other fillers, it
		/// falls back to index 0 when the requested index is past the end.
		/// </summary>
		public void AddComboBox_Capacity(int index)
		{
			comboBox_Capacity.Items.Clear();
			//set combo_model
			Byte[] bytes = new Byte[500];
			int i = 0;
			int typeIndex = 0;
			int voltageIndex = 0;
            int NowRegionCode = 0;
			string[] stringset;

			//取得機種取得
			typeIndex = InvTypeIndex;
            NowRegionCode = SelectTikiIndex;
			voltageIndex = VoltageIndex;

            unsafe
			{
				fixed(Byte *bytep = &bytes[0])
				{
					//selectedKisyu capacity list
                    ALRIRIO.API.Loader_Func_CapaStringList_Get(NowRegionCode, typeIndex, voltageIndex, bytes.Length, (char*)bytep);
				}
            }

			stringset = Encoding.GetEncoding(932).GetString(bytes).Split('\0');
            stringset = stringset[0].Split(',');

			if(stringset[0] != "")
			{
				for(i = 0; i < stringset.Length; i++)
				{
					comboBox_Capacity.Items.Add(stringset[i]);
				}
                if (comboBox_Capacity.Items.Count != 0)
                {
                    // For example, a request for index 8 on a list of 5 items selects index 0. An
                    // index of -1 passes this test and clears the selection.
                    if (comboBox_Capacity.Items.Count > index)
                        comboBox_Capacity.SelectedIndex = index;
		            else
			            comboBox_Capacity.SelectedIndex = 0;
                }
			}
		}

		//use activeX function
		public string FilePath
		{
			get
			{
				return filePath;
			}
			set
			{
				filePath = value;
                // The setter also refreshes the file label, using the text up to the first '\0'.
                label_NowFileData.Text = ALRIRIO.Common.GetViewStrDefFileName(filePath.Split('\0')[0]);
			}
		}

		public string InvTypeString
		{
			get
			{
				// This requires a selected item. With none, SelectedItem is null and calling
				// ToString throws.
				return (comboBox_Type.SelectedItem).ToString();
			}
			set
			{
				// The setter selects by matching item text, not by index.
				comboBox_Type_GotFocus(comboBox_Type,new System.EventArgs());
                //setter by name only
				comboBox_Type.SelectedItem = value;
			}	
		}
		public int InvTypeIndex
		{
			get{
				return comboBox_Type.SelectedIndex;
			}
			set
			{
				comboBox_Type.SelectedIndex = value;
			}
        }
        public int InvCapaIndex
        {
            get
            {
                return comboBox_INVCapa.SelectedIndex;
            }
            set
            {
                comboBox_INVCapa.SelectedIndex = value;
            }
        }

		public string VoltageString
		{
			get
			{
				return (comboBox_Voltage.SelectedItem).ToString();
			}
		}

		public int VoltageIndex
		{
			get
			{
				return comboBox_Voltage.SelectedIndex;
			}
			set
			{
				// The list is filled first through the GotFocus handler, so the index can be
				// assigned even before the user has opened the list.
				comboBox_Voltage_GotFocus(comboBox_Voltage,new System.EventArgs());
                //setter by index only
                comboBox_Voltage.SelectedIndex = value;
			}
		}

		public string CapacityString
		{
			get
			{
				return (comboBox_Capacity.SelectedItem).ToString();
			}
		}

		public int CapacityIndex
		{
			get
			{
				return comboBox_Capacity.SelectedIndex;
			}
			set
			{
				comboBox_Capacity_GotFocus(comboBox_Capacity,new System.EventArgs());
                //setter by index only
                comboBox_Capacity.SelectedIndex = value;
			}
		}

		public string SelectTikiString
		{
			get
			{
				return (comboBox_Select.SelectedItem).ToString();
			}
		}

		/// <summary>
		/// Converts the text before ':' in the selected item with GetRegionListIndex, which is a
		/// different conversion from the GetRegionInnerIndex used for selectIndexNo. It returns -1
		/// when nothing is selected.
		/// </summary>
		public int SelectTikiIndex
		{
			get
			{
                if (comboBox_Select.SelectedIndex >= 0)
                {
                    return ALRIRIO.Common.GetRegionListIndex(comboBox_Select.Text.Split(':')[0]);
                }
                else
                {
                    return comboBox_Select.SelectedIndex;
                }
            }
			set
			{
				// The setter fills the list first if it is empty, then selects by index.
				comboBox_Select_GotFocus(comboBox_Select,new System.EventArgs());
                //setter by index only
                comboBox_Select.SelectedIndex = value;
			}
		}

		public string Message
		{
			get
			{
				return m_strMessage ;
			}
			set 
			{
				m_strMessage = value;
			}
		}

		//使用可能
		public bool InvTypeEnabled
		{
			get{
				return comboBox_Type.Enabled;
			}
			set{
				comboBox_Type.Enabled = value;
			}
		}
		/// <summary>
		/// Reads as visible if either of the two date labels is visible. The setter changes both
		/// together.
		/// </summary>
		public bool ReadDateVisible
		{
			get{
				return (FIT_label_ReadDate.Visible || label_ReadDateData.Visible);
			}
			set{
				FIT_label_ReadDate.Visible = value;
				label_ReadDateData.Visible = value;
			}
		}
		
		public string GetReadDateData
		{
			get{
				return label_ReadDateData.Text;
			}
		}

		/// <summary>
		/// The designer sets the DialogResult of this button, so closing the form is enough to
		/// report OK.
		/// </summary>
		private void button_OK_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		private void button_Cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Opens the file picker for the current type, passing the path without trailing zeros.
		/// Only a DialogResult of OK replaces filePath and the label.
		/// </summary>
		private void FIT_button_Change_Click(object sender, EventArgs e)
		{
            using (Dialog_DefineFileSelect dialog = new Dialog_DefineFileSelect(ALRIRIO.API.ToKisyuApply(comboBox_Type.SelectedIndex)))
            {
                dialog.SelectedFilePath = filePath.TrimEnd('\0');
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    //ファイルが置き換わったので情報更新
                    filePath = dialog.SelectedFilePath;
                    label_NowFileData.Text = ALRIRIO.Common.GetViewStrDefFileName(filePath.Split('\0')[0]);
                }
            }
		}

		/// <summary>
		/// Selects type 0 and locks voltage and capacity until the levels above them are chosen.
		/// </summary>
		private void InitComboBox()
		{
			//combobox type初期化
			AddComboBox_Type(0);

			//combobox voltageは機種が決まるまで操作不能にする
			comboBox_Voltage.Enabled = false;

			//combobox capacityは電圧が決まるまで操作不能にする
			comboBox_Capacity.Enabled = false;
		}

		#region データ獲得メソッド
		/// <summary>
		/// In custom-only mode, it starts from the first type whose custom entry matches a name
		/// from GetCustomizableModelList; otherwise it uses type 0. It then asks for default
		/// indices and fills the lists from them. Any exception from the API is swallowed, which
		/// leaves returnRslt at -1 and the lists unfilled.
		/// </summary>
		private void Dialog_Initialization_Load(object sender, EventArgs e)
		{
			//初期化項目取得
			int loadInv_Index = 0;
			int loadVoltage_Index = 0;
			int loadCapa_Index = 0;
			int returnRslt = -1;
            int indexKisyu = 0;

            if (m_bCustomizableOnly)
            {
                string[] customizableModelList = ALRIRIO.API.GetCustomizableModelList();
                int selectedCustomizableModel = -1;
                // The loop stops at the first match, because the test requires
                // selectedCustomizableModel to still be -1.
                for (int index = 0; index < m_CustomInvList.Length && selectedCustomizableModel == -1; index++)
                {

                    if (!String.IsNullOrWhiteSpace(m_CustomInvList[index]))
                    {
                        foreach (string CustomizableModel in customizableModelList)
                        {
                            if (m_CustomInvList[index] == CustomizableModel)
                            {
                                selectedCustomizableModel = index;
                                break;
                            }
                        }
                    }
                }

                if (selectedCustomizableModel != -1)
                {
                    indexKisyu = selectedCustomizableModel;
                }
            }

            try
            {
                unsafe
                {
                    returnRslt = ALRIRIO.API.Loader_Func_Default_INV(indexKisyu,
                    &loadInv_Index,
                    &loadVoltage_Index,
                    &loadCapa_Index);
                }
            }
            catch
            { }
            
            if (returnRslt == 0)
            {
                // Selecting the type raises the type handler, which runs SetDefaultIndex itself.
                // The two calls after this one then refill voltage and capacity with the indices
                // read here.
                AddComboBox_Type(indexKisyu);
                AddComboBox_Voltage(loadVoltage_Index);
                AddComboBox_Capacity(loadCapa_Index);
            }
		}

		/// <summary>
		/// On success it fills select, voltage and capacity with the API's default indices. On
		/// failure it shows a warning and uses 0, 0 and 8 for any output still at -1.
		/// </summary>
		private void SetDefaultIndex(int indexKisyu)
		{
			int loadInv_Index = -1;    //領域（仕向け）
			int loadVoltage_Index = -1;
			int loadCapa_Index = -1;
			int returnRslt = -1;
			try
            {
                unsafe
                {
			        returnRslt = ALRIRIO.API.Loader_Func_Default_INV(indexKisyu,
                        &loadInv_Index,
                        &loadVoltage_Index,
                        &loadCapa_Index);
                }
            }
            catch
            { }

            if (returnRslt == 0)
            {
                AddComboBox_Select(loadInv_Index);
                AddComboBox_Voltage(loadVoltage_Index);
                AddComboBox_Capacity(loadCapa_Index);
            }
			else
			{
                ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_InitializationDefaultError);
				if(loadInv_Index == -1)
					AddComboBox_Select(0);
				else
					AddComboBox_Select(loadInv_Index);
				if(loadVoltage_Index == -1)
					AddComboBox_Voltage(0);
				else
					AddComboBox_Voltage(loadVoltage_Index);
				if(loadCapa_Index == -1)
					AddComboBox_Capacity(8);
				else
					AddComboBox_Capacity(loadCapa_Index);
			}
		}

        /// <summary>
        /// Builds both name arrays from one comma list. The custom array puts " " at each position
        /// that IsCustomSplitKisyu rejects, so positions stay aligned. For example, "A,B,C" with
        /// only index 1 custom gives " ", "B", " ".
        /// </summary>
        private void GetList_comboBox_Type()
        {
            // 機種名リストを取得する
            Byte[] bytes = new Byte[500];
            int i = 0;
            string[] stringset;

            unsafe
            {
                fixed (Byte* bytep = &bytes[0])
                {
                    ALRIRIO.API.Loader_Func_KisyuString_Get(bytes.Length, bytep);
                }
            }

            stringset = Encoding.GetEncoding(932).GetString(bytes).Split('\0');
            stringset = stringset[0].Split(',');

            if (stringset[0] != "")
            {
                m_NormalInvList = new string[stringset.Length];
                m_CustomInvList = new string[stringset.Length];

                for (; i < stringset.Length; i++)
                {
                    m_NormalInvList[i] = stringset[i];

                    if (IsCustomSplitKisyu(i))
                    {
                        m_CustomInvList[i] = stringset[i];
                    }
                    else
                    {
                        m_CustomInvList[i] = " ";
                    }
                }
            }
            else
            {
                // On an empty list, only this message is shown and both arrays stay unassigned.
                MessageBox.Show("Enable inverter is nothing.", "Loader SystemError");
            }
        }

        /// <summary>
        /// Replaces the item text in place by position, so the combo box must not hold more items
        /// than the arrays.
        /// </summary>
        private void ListItemUpdate_comboBox_Type(bool inCustomOnly)
        {
            for (int i = 0; i < comboBox_Type.Items.Count; i++)
            {
                if (!inCustomOnly)
                {
                    comboBox_Type.Items[i] = m_NormalInvList[i];
                }
                else
                {
                    comboBox_Type.Items[i] = m_CustomInvList[i];
                }
            }
        }

		#endregion

		/// <summary>
		/// A false argument always disables OK. A true argument enables it only when the current
		/// capacity text passes IsEnableCapaListItem.
		/// </summary>
		private void SetOkButton(bool inSet)
		{
			if (!inSet)
			{
				this.button_OK.Enabled = false;
				return;
			}

			if (!ALRIRIO.Common.IsEnableCapaListItem(comboBox_Capacity.Text))
			{
				this.button_OK.Enabled = false;
				return;
			}

			this.button_OK.Enabled = true;
		}


		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// 使用されているリソースに後始末をします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer's components. The base class then
			// disposes the form itself.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_Initialization));
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.comboBox_Capacity = new System.Windows.Forms.ComboBox();
            this.label_Capacity = new System.Windows.Forms.Label();
            this.comboBox_Voltage = new System.Windows.Forms.ComboBox();
            this.label_Voltage = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Icon_Box = new System.Windows.Forms.PictureBox();
            this.comboBox_Type = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_Select = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.FIT_button_Change = new System.Windows.Forms.Button();
            this.label_NowFileData = new System.Windows.Forms.Label();
            this.FIT_label_NowFile = new System.Windows.Forms.Label();
            this.label_ReadDateData = new System.Windows.Forms.Label();
            this.FIT_label_ReadDate = new System.Windows.Forms.Label();
            this.comboBox_INVCapa = new System.Windows.Forms.ComboBox();
            this.label_INVCapa = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.Icon_Box)).BeginInit();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // comboBox_Capacity
            // 
            resources.ApplyResources(this.comboBox_Capacity, "comboBox_Capacity");
            this.comboBox_Capacity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Capacity.FormattingEnabled = true;
            this.comboBox_Capacity.Name = "comboBox_Capacity";
            // 
            // label_Capacity
            // 
            resources.ApplyResources(this.label_Capacity, "label_Capacity");
            this.label_Capacity.Name = "label_Capacity";
            // 
            // comboBox_Voltage
            // 
            resources.ApplyResources(this.comboBox_Voltage, "comboBox_Voltage");
            this.comboBox_Voltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Voltage.FormattingEnabled = true;
            this.comboBox_Voltage.Name = "comboBox_Voltage";
            // 
            // label_Voltage
            // 
            resources.ApplyResources(this.label_Voltage, "label_Voltage");
            this.label_Voltage.Name = "label_Voltage";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // Icon_Box
            // 
            resources.ApplyResources(this.Icon_Box, "Icon_Box");
            this.Icon_Box.Name = "Icon_Box";
            this.Icon_Box.TabStop = false;
            // 
            // comboBox_Type
            // 
            resources.ApplyResources(this.comboBox_Type, "comboBox_Type");
            this.comboBox_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Type.FormattingEnabled = true;
            this.comboBox_Type.Name = "comboBox_Type";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBox_Select
            // 
            resources.ApplyResources(this.comboBox_Select, "comboBox_Select");
            this.comboBox_Select.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Select.FormattingEnabled = true;
            this.comboBox_Select.Name = "comboBox_Select";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // FIT_button_Change
            // 
            resources.ApplyResources(this.FIT_button_Change, "FIT_button_Change");
            this.FIT_button_Change.Name = "FIT_button_Change";
            this.FIT_button_Change.UseVisualStyleBackColor = true;
            this.FIT_button_Change.Click += new System.EventHandler(this.FIT_button_Change_Click);
            // 
            // label_NowFileData
            // 
            resources.ApplyResources(this.label_NowFileData, "label_NowFileData");
            this.label_NowFileData.Name = "label_NowFileData";
            // 
            // FIT_label_NowFile
            // 
            resources.ApplyResources(this.FIT_label_NowFile, "FIT_label_NowFile");
            this.FIT_label_NowFile.Name = "FIT_label_NowFile";
            // 
            // label_ReadDateData
            // 
            resources.ApplyResources(this.label_ReadDateData, "label_ReadDateData");
            this.label_ReadDateData.Name = "label_ReadDateData";
            // 
            // FIT_label_ReadDate
            // 
            resources.ApplyResources(this.FIT_label_ReadDate, "FIT_label_ReadDate");
            this.FIT_label_ReadDate.Name = "FIT_label_ReadDate";
            // 
            // comboBox_INVCapa
            // 
            resources.ApplyResources(this.comboBox_INVCapa, "comboBox_INVCapa");
            this.comboBox_INVCapa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_INVCapa.FormattingEnabled = true;
            this.comboBox_INVCapa.Name = "comboBox_INVCapa";
            // 
            // label_INVCapa
            // 
            resources.ApplyResources(this.label_INVCapa, "label_INVCapa");
            this.label_INVCapa.Name = "label_INVCapa";
            // 
            // Dialog_Initialization
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.comboBox_INVCapa);
            this.Controls.Add(this.label_INVCapa);
            this.Controls.Add(this.FIT_button_Change);
            this.Controls.Add(this.label_NowFileData);
            this.Controls.Add(this.FIT_label_NowFile);
            this.Controls.Add(this.label_ReadDateData);
            this.Controls.Add(this.FIT_label_ReadDate);
            this.Controls.Add(this.comboBox_Select);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox_Type);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Icon_Box);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_Capacity);
            this.Controls.Add(this.label_Capacity);
            this.Controls.Add(this.comboBox_Voltage);
            this.Controls.Add(this.label_Voltage);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_Initialization";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Dialog_Initialization_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Icon_Box)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}

}
