/*
 * Shows a logic project as a tree: a project node holding a program folder and a local FB folder,
 * plus a separate top-level master FB root that is a sibling of the project node. Initialize
 * builds these nodes. Context menus attached to each node kind then drive create, paste, cut and
 * copy, delete, lock and unlock, property editing, master FB save, and import and export. Most
 * edits end in SetModify, which clears the saved and assigned flags and raises UIMaskChange so the
 * host can refresh. Deleted nodes can be parked in a hidden second tree, with their former parent
 * recorded, so that UndoDelete can reattach them. The XML methods cover only the project, program
 * and local FB sections; master FBs are loaded and saved through the master root and files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Reflection;

using ALRIRIO;
using CommonParts;

namespace ALRIRIO
{
	/// <summary>
	/// Extends ExtensionTreeView. Every root node reference below is null until Initialize runs,
	/// and becomes null again after Clear or Dispose.
	/// </summary>
	public class CustomizableLogicTreeView : CustomControl.ExtensionTreeView
	{
		//------------------------------------------------------=--------------
		#region Define

		public enum Images : sbyte
		{
			/// <summary>
			/// These numeric values are not image indexes. LoadImage records the real index of each
			/// image in m_imageIndexDictionary, and GetImageIndex reads it from there.
			/// </summary>
			Folder			= 0,
			FolderOpen		= 1,
			FolderLocked	= 2,
			Program			= 3,
			LocalFb			= 4,
			LocalFbLocked	= 5,
			MasterFb		= 6,
			MasterFbLocked	= 7,
		}

		/// <summary>
		/// Name of the element that WriteXml wraps around the project, program and local FB
		/// sections.
		/// </summary>
		public const string XML_TAG_TREE = "Tree";
		#endregion
		//------------------------------------------------------=--------------
		#region Valiable

		private Dictionary<Images,int>					m_imageIndexDictionary		= new Dictionary<Images,int>();

		/// <summary>
		/// Host tab control, set from outside through the CustomizableLogicTabControl property. The
		/// private CustomizableLogicForm property is reached through it, and tabs are opened and
		/// closed through it.
		/// </summary>
		private CustomizableLogicTabControl				m_tabControl				= null;
		/// <summary>
		/// Root node references filled by Initialize. The master FB root is created by
		/// CreateMasterFbRoot and is reused while it is non-null.
		/// </summary>
		private CustomizableLogicProjectNode			m_tvnProject				= null;
		private CustomizableLogicProgramMainNode		m_tvnProgramMain			= null;
		private CustomizableLogicLocalFbRootNode		m_tvnLocalFbRoot			= null;
		private CustomizableLogicMasterFbRootNode		m_tvnMasterFbRoot			= null;

		/// <summary>
		/// Shared between the cut and copy handlers, which fill it, and the paste handlers, which
		/// read LayoutXml, SourceType and IsLocked from it. Clear empties it.
		/// </summary>
		private CustomizableLogicXmlNodeClipboard		m_clipboard					= new CustomizableLogicXmlNodeClipboard();

		/// <summary>
		/// Both flags are changed only through UpdateFlag, so that each real change is written to
		/// the debug log.
		/// </summary>
		private bool									m_bSaved					= false;
		private bool									m_bAssigned					= false;

		/// <summary>
		/// Set by SetEditable. The project and master FB property dialogs open read-only when it is
		/// false.
		/// </summary>
		private bool									m_bEditable					= true;
		/// <summary>
		/// Set on every mouse down, and true only for the second press of a double click. It then
		/// cancels the expand or collapse that the double click would cause.
		/// </summary>
		private bool									m_bDoubleClicked			= false;
		/// <summary>
		/// Result of the last menuItem_MasterFb_Save_Click run. The handler returns void, so
		/// SaveSelectedMasterFb reads the outcome from this field.
		/// </summary>
		private bool									m_bSaveSelectedMasterFb		= false;

		/// <summary>
		/// Hidden tree that holds nodes removed by DeletePossibleUndo, so that they keep their
		/// subtree and can be reattached later.
		/// </summary>
		private TreeView								m_undoTreeView				= new TreeView();
		/// <summary>
		/// Maps each parked node to the parent it had before DeletePossibleUndo removed it. Only
		/// parked roots are keys, not their children.
		/// </summary>
		private Dictionary<CustomizableLogicTreeNode,TreeNode>	m_undoParentNodeDictionary	= new Dictionary<CustomizableLogicTreeNode,TreeNode>();

		/// <summary>
		/// Designer container. It owns the context menus and the image list, and Dispose disposes
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip_ProgramMain;
		private System.Windows.Forms.ToolStripMenuItem menuItem_ProgramMain_New;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Program;
		private System.Windows.Forms.ToolStripMenuItem menuItem_Program_Open;
		private System.Windows.Forms.ToolStripMenuItem menuItem_Program_Delete;
		private System.Windows.Forms.ToolStripMenuItem menuItem_Program_Property;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip_LocalFb;
		private System.Windows.Forms.ToolStripMenuItem menuItem_LocalFb_Open;
		private System.Windows.Forms.ToolStripMenuItem menuItem_LocalFb_Copy;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ToolStripMenuItem menuItem_Program_Cut;
		private System.Windows.Forms.ToolStripMenuItem menuItem_Program_Copy;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Program1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Program2;
		private System.Windows.Forms.ToolStripMenuItem menuItem_Program_Priority;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Program3;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Project;
		private System.Windows.Forms.ToolStripMenuItem menuItem_Project_Property;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_LocalFb1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_LocalFb2;
		private System.Windows.Forms.ToolStripMenuItem menuItem_LocalFb_Property;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip_MasterFb;
		private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Open;
		private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Save;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip_MasterFbRoot;
		private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFbRoot_New;
		private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Delete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_MasterFb1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_MasterFb2;
		private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Property;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_ProgramMain1;
		private System.Windows.Forms.ToolStripMenuItem menuItem_ProgramMain_Paste;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_MasterFbRoot1;
		private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFbRoot_Paste;
		private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Cut;
		private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Copy;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_MasterFb3;
		private System.Windows.Forms.ToolStripMenuItem menuItem_Project_PasswordLock;
		private System.Windows.Forms.ToolStripMenuItem menuItem_Project_PasswordUnlock;
		private System.Windows.Forms.ToolStripMenuItem menuItem_LocalFb_Lock;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_LocalFb3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Project;
		private System.Windows.Forms.ToolStripMenuItem menuItem_LocalFb_Unlock;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_MasterFb4;
		private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Lock;
		private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Unlock;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_MasterFbRoot2;
		private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFbRoot_SelectModeStart;
		private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFbRoot_SelectModeStop;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_MasterFbRoot3;
		private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFbRoot_Import;
		private System.Windows.Forms.ToolStripMenuItem menuItem_MasterFb_Export;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator_MasterFb5;

        #endregion
        //------------------------------------------------------=--------------
        #region Event

        public delegate void OpenProgramEventHandler( object sender, CustomizableLogicTreeNodeEventArgs e );
		/// <summary>
		/// Raised after any saved or assigned flag update, so the host can re-evaluate which
		/// commands are available.
		/// </summary>
		public delegate void UIMaskChangeEventHandler( object sender, EventArgs e );

		/// <summary>
		/// Raised only through OnOpenProgram, and only for a node whose CanOpenProgram returns
		/// true.
		/// </summary>
		public event OpenProgramEventHandler	OpenProgram;
		public event UIMaskChangeEventHandler	UIMaskChange;
		#endregion
		//------------------------------------------------------=--------------
		#region 作成∧消去

		public CustomizableLogicTreeView() : base()
		{
			// Must run first, because it creates the menus and imageList that Initialize later
			// attaches to nodes.
			InitializeComponent();

			// The undo tree is disabled and hidden, so parked nodes are never shown or clicked.
			// Adding it to Controls makes it a child of this control, which ties its disposal to
			// this control.
			m_undoTreeView.Enabled	= false;
			m_undoTreeView.Visible	= false;
			this.Controls.Add( m_undoTreeView );
		}
		#endregion
		//------------------------------------------------------=--------------
		#region プロパティ

		[Browsable(true)]
		[DefaultValue(null)]
		public CustomizableLogicTabControl CustomizableLogicTabControl
		{
			// The setter only stores the reference. Initialize(true), locking and unlocking
			// dereference it.
			get{ return m_tabControl; }
			set{ m_tabControl = value; }
		}

		[Browsable(false)]
		public string ProjectName
		{
			get
			{
				// Before Initialize there is no project node. The getter then returns an empty
				// string and the setter ignores the value.
				if( m_tvnProject == null ){
					return string.Empty;
				}
				return m_tvnProject.ProjectName;
			}
			set
			{
				if( m_tvnProject != null ){
					m_tvnProject.ProjectName = value;
				}
			}
		}

		[Browsable(false)]
		public CustomizableLogicProgramMainNode ProgramMainNode
		{
			get{ return m_tvnProgramMain; }
		}

		[Browsable(false)]
		public CustomizableLogicLocalFbRootNode LocalFbRootNode
		{
			get{ return m_tvnLocalFbRoot; }
		}

		[Browsable(false)]
		public CustomizableLogicMasterFbRootNode MasterFbRootNode
		{
			get{ return m_tvnMasterFbRoot; }
		}

		[Browsable(false)]
		public CustomizableLogicProgramNode StartupProgram
		{
			get
			{
				// Null before Initialize; otherwise the program folder decides which program is
				// the startup one.
				if( m_tvnProgramMain == null ){
					return null;
				}
				return m_tvnProgramMain.StartupProgram;
			}
		}

		[Browsable(false)]
		public bool IsSaved
		{
			get{ return m_bSaved; }
		}

		[Browsable(false)]
		public bool IsAssigned
		{
			get{ return m_bAssigned; }
		}

		[Browsable(false)]
		public bool IsProjectLocked
		{
			get
			{
				// Reads false before Initialize, so lock checks do not block an uninitialized
				// tree.
				if( m_tvnProject == null ){
					return false;
				}
				return m_tvnProject.IsLocked;
			}
		}

		/// <summary>
		/// Null whenever no tab control is set, so every caller checks it before use.
		/// </summary>
		private CustomizableLogicForm CustomizableLogicForm
		{
			get
			{
				if( m_tabControl == null ){
					return null;
				}
				return m_tabControl.CustomizableLogicForm;
			}
		}
		#endregion
		//------------------------------------------------------=--------------
		#region Public Function

		public void Initialize( bool bCreateNew )
		{
			// Clear drops the old nodes and the clipboard. LoadImage must then rebuild the image
			// indexes before AddNode calls UpdateImage on the new nodes.
			this.Clear();
			this.LoadImage();

			//Project
			m_tvnProject = new CustomizableLogicProjectNode();
			m_tvnProject.Text = CustomizableLogicResources.Tree_Project;
			m_tvnProject.ContextMenuStrip = this.contextMenuStrip_Project;
			// The project node is top-level. The program and local FB folders become its children.
			this.AddNode( m_tvnProject );

			//ProgramMain
			m_tvnProgramMain = new CustomizableLogicProgramMainNode();
			m_tvnProgramMain.Text				= CustomizableLogicResources.Tree_Main;
			m_tvnProgramMain.ContextMenuStrip	= this.contextMenuStrip_ProgramMain;
			// The folder itself gets the ProgramMain menu, and its program children get
			// contextMenuStrip_Program through ChidlenContextMenuStrip.
			m_tvnProgramMain.ChidlenContextMenuStrip = this.contextMenuStrip_Program;
			m_tvnProject.AddNode( m_tvnProgramMain );

			//LocalFb
			m_tvnLocalFbRoot = new CustomizableLogicLocalFbRootNode();
			m_tvnLocalFbRoot.Text						= CustomizableLogicResources.Tree_LocalFb;
			// The local FB folder sets only a children menu and has no menu of its own.
			m_tvnLocalFbRoot.ChidlenContextMenuStrip	= this.contextMenuStrip_LocalFb;
			m_tvnProject.AddNode( m_tvnLocalFbRoot );

            //MasterFb
            this.CreateMasterFbRoot();

            // Clear nulled m_tvnMasterFbRoot, so the call above always adds a fresh master root
            // after the project node. With false, that root stays empty until LoadMasterFb is
            // called.
            if( bCreateNew )
			{
				LoadMasterFb();

				// A new project gets one program named from DefaultChildName. CreateNewProgram
				// returns null when the folder refuses to create it.
				CustomizableLogicProgramNode tvnProgram = CreateNewProgram( m_tvnProgramMain.DefaultChildName );
				if( tvnProgram != null )
				{// 新規プロジェクト作成時は、デフォルトでプログラム追加する
                    // m_tabControl is dereferenced without a check, so the tab control must be
                    // assigned before Initialize(true).
                    m_tabControl.OpenProgram( tvnProgram );
                }
            }
        }

		/// <summary>
		/// Only affects dialogs opened afterwards; nodes and menus are not refreshed here.
		/// </summary>
		public void SetEditable( bool bEditable )
		{
			m_bEditable = bEditable;
		}

		public void SetLayoutFlag( CustomizableLogicDef.LayoutFlags eFlag, bool bValue )
		{
			// eFlag is a bit set, so one call can update both flags. For example, Saved|Assigned
			// with true sets both. UIMaskChange is raised even when neither bit is present.
			if( ( eFlag & CustomizableLogicDef.LayoutFlags.Saved ) == CustomizableLogicDef.LayoutFlags.Saved )
			{
				UpdateFlag( ref m_bSaved, bValue, CustomizableLogicResources.FlagName_Saved );
			}
			if( ( eFlag & CustomizableLogicDef.LayoutFlags.Assigned ) == CustomizableLogicDef.LayoutFlags.Assigned )
			{
				UpdateFlag( ref m_bAssigned, bValue, CustomizableLogicResources.FlagName_Assigned );
			}
			OnUIMaskChanged( new EventArgs() );
		}

		/// <summary>
		/// Any edit marks the project as neither saved nor assigned. Cached symbol search results
		/// are dropped because the layout may have changed.
		/// </summary>
		public void SetModify()
		{
			UpdateFlag( ref m_bSaved, false, CustomizableLogicResources.FlagName_Saved );
			UpdateFlag( ref m_bAssigned, false, CustomizableLogicResources.FlagName_Assigned );
			if( CustomizableLogicForm != null ){
				CustomizableLogicForm.ClearSearchSymbolCollection();
			}
			OnUIMaskChanged( new EventArgs() );
		}

		public int GetImageIndex( Images eImage )
		{
			// Returns -1 for an image that LoadImage has not registered, for example before
			// Initialize.
			int nImageIndex = -1;
			if( m_imageIndexDictionary.ContainsKey( eImage ) ){
				nImageIndex = m_imageIndexDictionary[eImage];
			}
			return nImageIndex;
		}

		/// <summary>
		/// Parses source into tvnParent, then takes the parent's new last child as the result.
		/// Returns null if parsing fails or that child is not a master FB node. Callers pass fbInfo
		/// null to keep the info stored in the XML.
		/// </summary>
		public CustomizableLogicFunctionBlockNode AddMasterFb( CustomizableLogicTreeNode tvnParent, CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicDef.FbTypes eAddFbType, StringBuilder source )
		{
			CustomizableLogicMasterFbNode tvnFunctionBlockNode = null;

			CustomizableLogicFunctionBlockNode tvnParentFbNode = tvnParent as CustomizableLogicFunctionBlockNode;
			int nDepth = tvnParentFbNode != null? tvnParentFbNode.Depth: 0;

			// Raises the drop-or-paste flag on a master root or master FB parent while it is being
			// filled. It is lowered again below whether or not parsing succeeded.
			SetMasterFbDropOrPasteProcessing( tvnParent, true );
			if( CustomizableLogicFunctionBlockNode.ReadFromXml( tvnParent as ICustomizableLogicXmlNodeParent, source ) )
			{
				// Relies on ReadFromXml appending the parsed node as the last child.
				tvnFunctionBlockNode = tvnParent.LastChildNode as CustomizableLogicMasterFbNode;
				if( tvnFunctionBlockNode != null )
				{
					bool bFbNameChanged	= false;
					if( fbInfo != null )
					{// 新規追加時なら、ユーザが入力した情報に書き換える
						// Only differing info is copied in, and only then is the FB counted as
						// renamed. This bFbNameChanged value is passed to UpdateFunctionBlock as
						// bFbSourceIsProgram.
						if( !fbInfo.Equals( tvnFunctionBlockNode.FunctionBlockInfo ) )
						{// プログラムタブオープン時は、同一情報なので書き込まない
							tvnFunctionBlockNode.FunctionBlockInfo.CopyFrom( fbInfo );
							tvnFunctionBlockNode.FunctionBlockName = fbInfo.Name;
							bFbNameChanged	= true;
						}
					}

					// A copy gets fresh GUIDs and free names through UpdateFunctionBlock. source
					// is then regenerated from the node, so the relay copies below receive the
					// updated layout rather than the original text.
					if( eAddFbType == CustomizableLogicDef.FbTypes.MasterFbCopy )
					{// 複製のときは、GUIDを新規発行する
						UpdateFunctionBlock( tvnFunctionBlockNode, true, bFbNameChanged );
						source = tvnFunctionBlockNode.GetLayoutXml();
					}
					
					// 中継ノード追加処理
					CustomizableLogicMasterFbNode masterFbParent = tvnParent as CustomizableLogicMasterFbNode;
					// When the parent is itself a master FB, every other node with the same master
					// GUID gets the same child too. This keeps all instances of one master in
					// step.
					if (masterFbParent != null)
                    {// 親ノードがMasterFbの場合、一緒に追加されているので
						IList<CustomizableLogicMasterFbNode> fbNodeList = m_tvnMasterFbRoot.GetMasterFbNodeList(masterFbParent.FunctionBlockInfo.MasterGuid);
						foreach(CustomizableLogicMasterFbNode node in fbNodeList)
                        {
							if(node != masterFbParent)
                            {
								CustomizableLogicFunctionBlockNode.ReadFromXml(node, source);
                            }
                        }
                    }
					
					// Marks the layout as already present, then refreshes the master FB links so
					// the new node takes part in them.
					tvnFunctionBlockNode.SetLayoutReaded( true );
					m_tvnMasterFbRoot.UpdateMasterFbLink();

                    this.SetModify();
				}
			}
			SetMasterFbDropOrPasteProcessing( tvnParent, false );

			return tvnFunctionBlockNode;
		}

		/// <summary>
		/// Parses source under tvnParent, whose Instance exposes the tree node. It then renames the
		/// new local FB and its FB descendants so their names stay unique. Returns null without
		/// marking a change when parsing fails.
		/// </summary>
		public CustomizableLogicLocalFbNode AddLocalFb( ICustomizableLogicXmlNodeParent tvnParent, CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicDef.FbTypes eAddFbType, StringBuilder source )
		{
			CustomizableLogicLocalFbNode tvnFunctionBlockNode = null;
			if( CustomizableLogicFunctionBlockNode.ReadFromXml( tvnParent, source ) )
			{
				tvnFunctionBlockNode = tvnParent.Instance.LastChildNode as CustomizableLogicLocalFbNode;

				UpdateFunctionBlock( tvnFunctionBlockNode, false, false );
				this.SetModify();
			}

			return tvnFunctionBlockNode;
		}

		/// <summary>
		/// Processes the node and its FB descendants, with the node first. Each gets the next free
		/// local name, except the root when bFbSourceIsProgram is true. Each then gets a new master
		/// GUID if this is a copy, a reset relative path and an info-changed notification.
		/// </summary>
		private void UpdateFunctionBlock( CustomizableLogicFunctionBlockNode tvnFunctionBlock, bool bMasterFbCopy, bool bFbSourceIsProgram )
		{
			List<CustomizableLogicFunctionBlockNode> fbNodeList = ControlFunc.GetChildNodeList<CustomizableLogicFunctionBlockNode>( tvnFunctionBlock, 0 );
			// Put at the front so the root is renamed before its descendants.
			fbNodeList.Insert( 0, tvnFunctionBlock );

			foreach( CustomizableLogicFunctionBlockNode fbNode in fbNodeList )
			{
				// ノード名称がロジック内で一意となることを保証するため、ノード名称を書き換える
				if( !bFbSourceIsProgram || fbNode != tvnFunctionBlock )
				{
					// GetNextLocalFbName tries index 1, 2 and so on until
					// IsUsableFunctionBlockName accepts the generated name.
					fbNode.FunctionBlockName = GetNextLocalFbName( fbNode.FunctionBlockName );
				}

				if( bMasterFbCopy )
				{// 作成されたマスタFBのコピーならGUIDを新規発行する
					fbNode.FunctionBlockInfo.IssueNewMasterGuid();
				}

				fbNode.ResetRelativePath();
				fbNode.OnFunctionBlockInfoChanged( new EventArgs() );
			}

			// For a copy, each master FB node registers its link. Any node not directly under the
			// master root is also added there as its own master FB. That nested AddMasterFb uses
			// type MasterFb rather than MasterFbCopy, so it does not come back into this method.
			if( bMasterFbCopy )
            {// 作成されたマスタFBの複写なら、マスタFBツリーに登録する
                foreach ( CustomizableLogicFunctionBlockNode fbNode in fbNodeList )
                {
					if (fbNode is CustomizableLogicMasterFbNode)
					{
						(fbNode as CustomizableLogicMasterFbNode).RegistLinkedNode();
					}
					if (fbNode.Parent != m_tvnMasterFbRoot)
						this.AddMasterFb(fbNode.FunctionBlockInfo, CustomizableLogicDef.FbTypes.MasterFb, fbNode.GetLayoutXml());
				}
			}
		}

		/// <summary>
		/// Convenience overload that targets the local FB folder.
		/// </summary>
		public CustomizableLogicFunctionBlockNode AddLocalFb( CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicDef.FbTypes eAddFbType, StringBuilder source )
		{
			return this.AddLocalFb( this.m_tvnLocalFbRoot, fbInfo, eAddFbType, source );
		}

		/// <summary>
		/// Convenience overload that targets the master FB root; import and master root paste use
		/// it.
		/// </summary>
		public CustomizableLogicFunctionBlockNode AddMasterFb( CustomizableLogicFunctionBlockInfo fbInfo, CustomizableLogicDef.FbTypes eAddFbType, StringBuilder source )
		{
			return this.AddMasterFb( this.m_tvnMasterFbRoot, fbInfo, eAddFbType, source );
		}

		public List<CustomizableLogicProgramNode> GetProgramNodeListPriorityOrder()
		{
			// Empty before Initialize; otherwise the program folder supplies the priority
			// ordering.
			List<CustomizableLogicProgramNode> tvnProgramList = new List<CustomizableLogicProgramNode>();
			if( m_tvnProgramMain != null ){
				tvnProgramList.AddRange( m_tvnProgramMain.GetNodeListPriorityOrder() );
			}
			return tvnProgramList;
		}

		public List<CustomizableLogicFunctionBlockNode> GetLocalFbNodeListDisplayOrder()
		{
			List<CustomizableLogicFunctionBlockNode> tvnLocalFbList = new List<CustomizableLogicFunctionBlockNode>();
			// Any exception while collecting is swallowed, so callers get an empty list instead of
			// an error.
			try
			{
				if( m_tvnLocalFbRoot != null ){
					tvnLocalFbList.AddRange( ControlFunc.GetChildNodeList<CustomizableLogicFunctionBlockNode>( m_tvnLocalFbRoot, 0 ) );
				}
			}
			catch{
			}

			return tvnLocalFbList;
		}

		/// <summary>
		/// Creates the root if needed, refreshes the global tree operation GUID, and only then lets
		/// the root read master FBs.
		/// </summary>
		public void LoadMasterFb()
		{
            this.CreateMasterFbRoot();
            CustomizableLogicGlobal.UpdateTreeOperationGuid();
			m_tvnMasterFbRoot.LoadMasterFb();
		}

		/// <summary>
		/// Merges the names of master FBs and local FBs into one dictionary. A name is taken only
		/// if some node other than bypass holds it. With bFbNameUpperCase, lookup uses the
		/// upper-cased name, so "abc" is checked as "ABC". bWithoutMasterFbReference applies to the
		/// master list only.
		/// </summary>
		public bool IsUsableFunctionBlockName( string strFunctionBlockName, CustomizableLogicFunctionBlockNode bypass, bool bFbNameUpperCase, bool bWithoutMasterFbReference )
		{
			Dictionary<string,CustomizableLogicFunctionBlockNode> functionBlockDictinary = new Dictionary<string,CustomizableLogicFunctionBlockNode>();
			if( m_tvnMasterFbRoot != null ){
				CommonParts.CommonFunc.Copy( functionBlockDictinary, m_tvnMasterFbRoot.GetFunctionBlockList( bFbNameUpperCase, bWithoutMasterFbReference ), false );
			}
			if( m_tvnLocalFbRoot != null ){
				CommonParts.CommonFunc.Copy( functionBlockDictinary, m_tvnLocalFbRoot.GetFunctionBlockList( bFbNameUpperCase, false ), false );
			}

			string strNormalizedFbName = bFbNameUpperCase? strFunctionBlockName.ToUpper(): strFunctionBlockName;
			if( functionBlockDictinary.ContainsKey( strNormalizedFbName ) == true && functionBlockDictinary[ strNormalizedFbName ] != bypass ){
				return false;
			}
            return true;
		}

		/// <summary>
		/// Writes one Tree element around the project, program and local FB sections. The nodes
		/// must exist, so Initialize has to run first.
		/// </summary>
		public void WriteXml( XmlWriter xmlWriter )
		{
			xmlWriter.WriteStartElement( XML_TAG_TREE );
			{
				this.WriteXmlElement( xmlWriter );
			}
			xmlWriter.WriteEndElement();
		}

		public void ReadXml( XmlReader xmlReader )
		{
			// ReadSubtree keeps the loop inside the current element. Each child element is handed
			// to ReadXmlElement, which writes into nodes created earlier by Initialize.
			using( XmlReader xmlReader2 = xmlReader.ReadSubtree() ){
				CommonParts.XmlLoopReader.ReadXmlElement( xmlReader2, ReadXmlElement );
			}
		}

		/// <summary>
		/// Saves through the master root; the root must already exist.
		/// </summary>
		public void SaveMasterFb()
		{
			m_tvnMasterFbRoot.SaveMasterFb();
		}

		/// <summary>
		/// Moves a node and its subtree into the hidden undo tree and records its parent. Only a
		/// node of this tree that has a parent qualifies, so top-level nodes are refused.
		/// Exceptions are swallowed and give false.
		/// </summary>
		public bool DeletePossibleUndo( CustomizableLogicTreeNode tvnNode )
		{
			bool bResult = false;

			try
			{
				if( tvnNode.TreeView == this && tvnNode.Parent != null )
				{
					// Recorded before removal, because Parent is no longer available once the node
					// has been removed.
					m_undoParentNodeDictionary[tvnNode] = tvnNode.Parent;
					tvnNode.Parent.Nodes.Remove( tvnNode );
					m_undoTreeView.Nodes.Add( tvnNode );
					bResult = true;
				}
			}
			catch{
			}
			return bResult;
		}

		/// <summary>
		/// Reverses DeletePossibleUndo. The node must be in the undo tree and its recorded parent
		/// must still belong to this tree. It is appended as the parent's last child, not put back
		/// at its old position.
		/// </summary>
		public bool UndoDelete( CustomizableLogicTreeNode tvnNode )
		{
			bool bResult = false;

			try
			{
				if( tvnNode.TreeView == m_undoTreeView && m_undoParentNodeDictionary.ContainsKey( tvnNode ) )
				{
					// If the old parent was deleted in the meantime, the node stays parked and its
					// entry is kept.
					if( m_undoParentNodeDictionary.ContainsKey(tvnNode) && m_undoParentNodeDictionary[tvnNode] != null && m_undoParentNodeDictionary[tvnNode].TreeView == this )
					{
						m_undoTreeView.Nodes.Remove( tvnNode );
						m_undoParentNodeDictionary[tvnNode].Nodes.Add( tvnNode );
						m_undoParentNodeDictionary.Remove(tvnNode);
						bResult = true;
					}
				}
			}
			catch{
			}

			return bResult;
		}

		/// <summary>
		/// Needs the form and its inverter info, otherwise returns false. On OK, the inverter is
		/// changed first if requested, then the logic version is written and the project is marked
		/// modified. The result is true only on OK.
		/// </summary>
		public bool ShowProjectPropertyDialog()
		{
			bool	bResult		= false;
			
			if( this.CustomizableLogicForm != null && this.CustomizableLogicForm.InverterInfo != null )
			{
				using( CustomizableLogicProjectPropertyDialog dlgProperty = new CustomizableLogicProjectPropertyDialog( m_tvnProject, this.CustomizableLogicForm.InverterInfo ) ){
					// The dialog is read-only when editing is switched off or the project is
					// locked.
					dlgProperty.ReadOnly = !m_bEditable || this.IsProjectLocked;
					if( dlgProperty.ShowDialog() == DialogResult.OK )
					{
						if( dlgProperty.IsInverterChanged ){
							this.CustomizableLogicForm.ChangeInverter( dlgProperty.InverterInfo );
						}
						this.CustomizableLogicForm.InverterInfo.LogicVersionH = dlgProperty.VersionHigh;
						this.CustomizableLogicForm.InverterInfo.LogicVersionL = dlgProperty.VersionLow;
						bResult		= true;
						this.SetModify();
					}
				}
			}

			return bResult;
		}

		public void UpdateIconProjectLocked()
		{
			// Refreshes the project icon. A locked project is collapsed to hide its contents;
			// unlocking expands the whole tree.
			m_tvnProject.UpdateImage();
			if( this.IsProjectLocked ){
				m_tvnProject.Collapse();
			} else {
				this.ExpandAll();
			}
		}

		/// <summary>
		/// Searches every node below the project node that has a tab page. Nodes under the master
		/// FB root are not below the project node, so they are not searched. Only symbols of the
		/// requested in/out type are returned.
		/// </summary>
		public List<CustomizableLogicInOutControl> GetAllLinkInOutSymbols( CustomizableLogicDef.InOutTypes inOutType )
		{
			List<CustomizableLogicInOutControl> inOutList = new List<CustomizableLogicInOutControl>();

			foreach( CustomizableLogicTreeNode tvnNode in CommonParts.ControlFunc.GetChildNodeList<CustomizableLogicTreeNode>( m_tvnProject, 0 ) )
			{
				if( tvnNode.CustomizableLogicTabPage == null ){
					continue;
				}
				foreach( CustomizableLogicInOutControl inOutControl in tvnNode.CustomizableLogicTabPage.CanvasControl.GetControlList<CustomizableLogicInOutControl>() )
				{
					if( inOutControl.InOutType == inOutType ){
						inOutList.Add( inOutControl );
					}
				}
			}

			return inOutList;
		}

		/// <summary>
		/// Relinks each LinkProgramIn symbol to the LinkProgramOut symbol whose SymbolId equals its
		/// ResumeLinkOutSymbol. The first match wins, and an in symbol with no match keeps its
		/// current link.
		/// </summary>
		public void ResumeProgramLinkOutSymbolReference()
		{
			CustomizableLogicDef.InOutTypes outType		= CustomizableLogicDef.InOutTypes.LinkProgramOut;
			CustomizableLogicDef.InOutTypes inType		= CustomizableLogicDef.InOutTypes.LinkProgramIn;
			List<CustomizableLogicInOutControl> outList	= this.GetAllLinkInOutSymbols( outType );
			foreach( CustomizableLogicInOutControl inControl in GetAllLinkInOutSymbols( inType ) )
			{
				foreach( CustomizableLogicInOutControl outControl in outList )
				{
					if( inControl.ResumeLinkOutSymbol == outControl.SymbolId ){
						inControl.LinkOutSymbol = outControl;
						// The location is kept before UpdateImage. Moving by the X difference
						// restores the original X; for example, from 100 to 96 gives nDiffX 4,
						// which moves it back. Y is never moved.
						Point point = inControl.Location;
						inControl.UpdateImage();
						{
							// ImageAttirbuteの設定反映をするため、再移動させる
							int nDiffX	= point.X - inControl.Location.X;
							int nDiffY	= 0;
							inControl.Draggable.Move( Rectangle.Empty, ref nDiffX, ref nDiffY, false );
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Matches by reference, copies the out symbol's ConnectNo into every in symbol linked to
		/// it, and redraws them.
		/// </summary>
		public void UpdateProgramLinkInSymbols( CustomizableLogicInOutControl outControl )
		{
			CustomizableLogicDef.InOutTypes inType = CustomizableLogicDef.InOutTypes.LinkProgramIn;
			foreach( CustomizableLogicInOutControl inControl in GetAllLinkInOutSymbols( inType ) )
			{
				if( inControl.LinkOutSymbol == outControl ){
					inControl.ConnectNo = outControl.ConnectNo;
					inControl.UpdateImage();
				}
			}
		}

		/// <summary>
		/// Debug listing of the undo tree. It starts from the undo tree's roots when nodes is null
		/// and recurses into children. Children are not dictionary keys, so their parent column
		/// shows "-".
		/// </summary>
		public List<string> GetUndoTreeViewTextList( TreeNodeCollection nodes )
		{
			List<string> textList = new List<string>();
			foreach( CustomizableLogicTreeNode tvnNode in nodes != null? nodes: m_undoTreeView.Nodes )
			{
				if( tvnNode != null )
				{
					TreeNode tvnParentNode = m_undoParentNodeDictionary.ContainsKey(tvnNode)? m_undoParentNodeDictionary[tvnNode]: null;
					textList.Add( string.Format( "# <Node> Path: {0} | <Parent> FullPath: {1}", tvnNode.FullPath, tvnParentNode != null? tvnParentNode.FullPath: "-" ) );
					if( tvnNode.Nodes.Count >= 1 ){
						textList.AddRange( GetUndoTreeViewTextList( tvnNode.Nodes ) );
					}
				}
			}
			return textList;
		}

		public bool SelectNodeAndSaveMasterFb( CustomizableLogicMasterFbNode tvnMasterFb )
		{
			bool bResult = false;

			// Saves only if the selection actually moved to this node, because the save handler
			// acts on SelectedNode.
			tvnMasterFb.Select();
			if( this.SelectedNode == tvnMasterFb )
				bResult = this.SaveSelectedMasterFb();

			
			return bResult;
		}

		public bool SaveSelectedMasterFb()
		{
			// Runs the menu handler directly. m_bSaveSelectedMasterFb is reset at the handler's
			// start, so the value returned belongs to this call.
			this.menuItem_MasterFb_Save_Click( menuItem_MasterFb_Save, new EventArgs() );
			return m_bSaveSelectedMasterFb;
		}

		#endregion
		//------------------------------------------------------=--------------
		#region Private Function

		private void Clear()
		{
			// Drops the root references and the clipboard. Each top-level custom node gets
			// OnTreeViewClear before all nodes are removed.
			m_tvnMasterFbRoot	= null;
			m_tvnLocalFbRoot	= null;
			m_tvnProgramMain	= null;
			m_tvnProject		= null;
			m_clipboard.Clear();

			foreach( TreeNode tvnNode in this.Nodes ){
				if( tvnNode is CustomizableLogicTreeNode ){
					( tvnNode as CustomizableLogicTreeNode ).OnTreeViewClear();
				}
			}
			this.Nodes.Clear();
		}

		private void LoadImage()
		{
			// The index of each image is what Images.Add returns, in call order: Folder 0,
			// FolderOpen 1, Program 2, LocalFb 3, MasterFb 4, FolderLocked 5, LocalFbLocked 6,
			// MasterFbLocked 7. So Images.Program, whose enum value is 3, maps to index 2.
			imageList.Images.Clear();
			m_imageIndexDictionary[Images.Folder]		= imageList.Images.Add( CustomizableLogicResources.Folder,			Color.Transparent );
			m_imageIndexDictionary[Images.FolderOpen]	= imageList.Images.Add( CustomizableLogicResources.FolderOpen,		Color.Transparent );
			m_imageIndexDictionary[Images.Program]		= imageList.Images.Add( CustomizableLogicResources.Program,			Color.Transparent );
			m_imageIndexDictionary[Images.LocalFb]		= imageList.Images.Add( CustomizableLogicResources.LocalFb,			Color.Transparent );
			m_imageIndexDictionary[Images.MasterFb]		= imageList.Images.Add( CustomizableLogicResources.MasterFb,		Color.Transparent );
			m_imageIndexDictionary[Images.FolderLocked]	= imageList.Images.Add( CustomizableLogicResources.FolderLocked,	Color.Transparent );
			m_imageIndexDictionary[Images.LocalFbLocked]	= imageList.Images.Add( CustomizableLogicResources.LocalFbLocked,	Color.Transparent );
			m_imageIndexDictionary[Images.MasterFbLocked]	= imageList.Images.Add( CustomizableLogicResources.MasterFbLocked,	Color.Transparent );
		}

		/// <summary>
		/// Adds a top-level node, then sets its image once it is part of the tree.
		/// </summary>
		private void AddNode( CustomizableLogicTreeNode node )
		{
			this.Nodes.Add( node );
			node.UpdateImage();
		}

		private CustomizableLogicProgramNode CreateNewProgram( string strProgramName )
		{
			// The folder may return null, for example when it cannot create more programs. In that
			// case nothing is expanded or marked modified.
			CustomizableLogicProgramNode tvnProgram = m_tvnProgramMain.CreateProgram( strProgramName );
			if( tvnProgram != null ){
                m_tvnProgramMain.Expand();
				this.SetModify();
			}
			return tvnProgram;
		}

		private void CreateMasterFbRoot()
		{
			// Does nothing when the root already exists, so callers may call it freely. A new root
			// is appended as a top-level node.
			if( m_tvnMasterFbRoot == null ){
				m_tvnMasterFbRoot = new CustomizableLogicMasterFbRootNode();
				m_tvnMasterFbRoot.Text						= CustomizableLogicResources.Tree_MasterFb;
				m_tvnMasterFbRoot.ContextMenuStrip			= this.contextMenuStrip_MasterFbRoot;
				m_tvnMasterFbRoot.ChidlenContextMenuStrip	= this.contextMenuStrip_MasterFb;
				this.AddNode( m_tvnMasterFbRoot );
			}
		}

		/// <summary>
		/// Static so other classes can call it. Only a master root or master FB parent carries the
		/// flag; any other parent is left alone and gives false.
		/// </summary>
		public static bool SetMasterFbDropOrPasteProcessing( CustomizableLogicTreeNode tvnParent, bool bValue )
		{
			bool bResult = false;

			CustomizableLogicMasterFbRootNode masterRootNode = tvnParent as CustomizableLogicMasterFbRootNode;
			if( masterRootNode != null ){
				bResult = masterRootNode.SetDropOrPaseteProcessing( bValue );
			} else {
				CustomizableLogicMasterFbNode masterNode = tvnParent as CustomizableLogicMasterFbNode;
				if( masterNode != null ){
					bResult = masterNode.SetDropOrPaseteProcessing( bValue );
				}
			}

			return bResult;
		}

		/// <summary>
		/// Writes one master FB to its file. If the global registry knows its GUID, the registry
		/// info is updated, and the file is renamed first when the name changed. A rename failure
		/// shows an error and skips the write. An unregistered FB is added to the toolbox after
		/// writing; a registered one refreshes its toolbox item.
		/// </summary>
		public static bool SaveMasterFb( CustomizableLogicMasterFbNode fbNode )
		{
			bool	bResult		= false;
			bool	bRenemed	= false;

			CustomizableLogicMasterFbInfo fbInfo = CustomizableLogicGlobal.GetMasterFb( fbNode.FunctionBlockInfo.MasterGuid );
			if( fbInfo != null ){
				fbInfo.CopyFrom( fbNode.FunctionBlockInfo );

				if( fbInfo.IsFunctionBlockNameChanged ){
					// The rename uses the registry's file type, and the later write path uses the
					// node's own name and file type.
					if( fbNode.FunctionBlockInfo.RenameFunctionBlockFile( fbInfo.FileType ) ){
						bRenemed = true;
					} else {
						Common.dispError( string.Format( CustomizableLogicResources.MasterFb_WriteFailed, fbNode.FunctionBlockName ) );
					}
				} else {
					bRenemed = true;
				}
			} else {
				bRenemed = true;
			}

			if( bRenemed )
			{
				// The target path comes from the ini settings, built from the current FB name and
				// file type.
				if( fbNode.SaveAsMasterFb( CustomizableLogicIni.CSTMINF.GetMasterFBFilePath( fbNode.FunctionBlockName, fbNode.FileType ) ) )
				{
					if( fbInfo == null )
					{
						CustomizableLogicToolBox toolBox = CustomizableLogicToolBox.GetInstance();
						if( toolBox != null )
						{
							toolBox.AddMasterFb( fbNode.FunctionBlockInfo );
						}
					}
					else if( fbInfo.ToolBoxItem != null )
					{
						fbInfo.ToolBoxItem.UpdateProperty( fbNode.FunctionBlockInfo );
					}

					// After a successful write, the node's property-changed state is reset and its
					// tab page is flagged as saved.
					fbNode.ResetPropertyChanged();
					fbNode.CustomizableLogicTabPage.SetLayoutFlag( CustomizableLogicDef.LayoutFlags.Saved, true );
					bResult = true;
				}
				else
				{
					Common.dispError( string.Format( CustomizableLogicResources.MasterFb_WriteFailed, fbNode.FunctionBlockName ) );
				}
			}

			return bResult;
		}
		
		/// <summary>
		/// マスターFBノードを作成する
		/// </summary>
		/// <param name="tvnParent"></param>
		/// <param name="fbInfo"></param>
		/// <param name="nDepth"></param>
		/// <returns></returns>
		private CustomizableLogicFunctionBlockNode CreateMasterFb( CustomizableLogicTreeNode tvnParent, CustomizableLogicFunctionBlockInfo fbInfo, int nDepth )
		{
			// Create builds the node under tvnParent. A new node counts as having its layout read,
			// the parent is expanded to show it, and the project is marked modified.
			CustomizableLogicMasterFbNode node = CustomizableLogicMasterFbNode.Create( tvnParent, fbInfo, nDepth );
			if( node != null ){
				node.SetLayoutReaded( true );
				tvnParent.Expand();
                this.SetModify();
            }

			return node;
		}

		private string GetNextLocalFbName( string strMasterFbName )
		{
			// Uses a null bypass and upper-case matching, so a name held by any node blocks that
			// index regardless of letter case.
			for( int nIndex = 1; nIndex <= int.MaxValue; nIndex++ )
			{
				string strFunctionBlockName = CustomizableLogicFunc.ToLocalFbName( strMasterFbName, nIndex );
				if( IsUsableFunctionBlockName( strFunctionBlockName, null, true, false ) ){
					return strFunctionBlockName;
				}
			}

			return string.Empty;
		}

		private void WriteXmlElement( XmlWriter xmlWriter )
		{
			// The master FB root is not written here; master FBs live in their own files.
			m_tvnProject.WriteXml(     xmlWriter );
			m_tvnProgramMain.WriteXml( xmlWriter );
			m_tvnLocalFbRoot.WriteXml( xmlWriter );
		}

		private void ReadXmlElement( XmlReader xmlReader )
		{
			// Element names not listed are skipped silently.
			switch( xmlReader.Name )
			{
				case "Project":
					m_tvnProject.ReadXml( xmlReader );
					break;

				case "Programs":
					m_tvnProgramMain.ReadXml( xmlReader );
					break;

				case "FunctionBlocks":
					m_tvnLocalFbRoot.ReadXml( xmlReader );
					break;

				default:
					break;
			}
		}

		private void WriteDebugLog( string strMessage )
		{
			// Logged at level 1 through the form; without a form the message is dropped.
			if( this.CustomizableLogicForm != null ){
				this.CustomizableLogicForm.LogWriterDebug( strMessage, 1 );
			}
		}

		private void UpdateFlag( ref bool bValue, bool bNewValue, string strFlagName )
		{
			// Logs only a real change; the assignment itself always happens.
			if( bValue != bNewValue ){
				WriteDebugLog( string.Format( CustomizableLogicResources.Debug_ProjectTree_ChangeFlag, strFlagName, bNewValue ) );
			}
			bValue = bNewValue;
		}

		/// <summary>
		/// Returns true only when a form exists and none of the busy states holds. The states are
		/// checked in order (monitoring, step number dialog, user function dialog), and only the
		/// first one found is warned about.
		/// </summary>
		private bool CanLockOtherDialogClose()
		{
			bool	bResult		= false;
			
			if( this.CustomizableLogicForm != null )
			{
				if( this.CustomizableLogicForm.IsMonitoring ){
					Common.dispWarning( CustomizableLogicResources.Communicating_CustomizableLogic );
				}
				else if( this.CustomizableLogicForm.IsStepNoSettingDialogOpening ){
					Common.dispWarning( CustomizableLogicResources.StepNoSettingDialog_Opening1 );
				}
				else if( this.CustomizableLogicForm.IsUserFunctionDialogOpening ){
					Common.dispWarning( CustomizableLogicResources.UserFunctionDialog_Opening1 );
				}
				else{
					bResult		= true;
				}
			}

			return bResult;
		}
		#endregion
		//------------------------------------------------------=--------------
		#region Control Event

		protected virtual void OnOpenProgram( CustomizableLogicTreeNodeEventArgs e )
		{
			// Raises OpenProgram only when someone subscribes, the node is set, and the node
			// allows opening.
			if( this.OpenProgram != null && e.Node != null && e.Node.CanOpenProgram() )
			{
				this.OpenProgram( this, e );
			}
		}

		protected virtual void OnUIMaskChanged( EventArgs e )
		{
			if( this.UIMaskChange != null ){
				this.UIMaskChange( this, e );
			}
		}
		#endregion
		//------------------------------------------------------=--------------
		#region Event

		protected override void OnNodeMouseClick( TreeNodeMouseClickEventArgs e )
		{
			// A right click selects the clicked node, so the context menu handlers that read
			// SelectedNode act on that node.
			if( e.Button == MouseButtons.Right ){
				this.SelectedNode = e.Node;
			}
			base.OnNodeMouseClick( e );
		}

		protected override void OnNodeMouseDoubleClick( TreeNodeMouseClickEventArgs e )
		{
			if( e.Button == MouseButtons.Left )
			{
				// A left double click opens program and FB nodes; folders and the project node are
				// ignored.
				if( e.Node is CustomizableLogicProgramNode || e.Node is CustomizableLogicFunctionBlockNode )
				{
					OnOpenProgram( new CustomizableLogicTreeNodeEventArgs(e.Node as CustomizableLogicTreeNode) );
				}
			}
			base.OnNodeMouseDoubleClick( e );
		}

		protected override void OnNodeMouseHover( TreeNodeMouseHoverEventArgs e )
		{
			base.OnNodeMouseHover( e );
		}

		protected override void OnMouseDown( MouseEventArgs e )
		{
			// Clicks is 2 only for the second press of a double click. A single press resets the
			// flag, so later expands and collapses work again.
			m_bDoubleClicked = e.Clicks == 2;
			base.OnMouseDown( e );
		}

		protected override void OnBeforeExpand( TreeViewCancelEventArgs e )
		{
			// Cancels the toggle triggered by a double click, so opening a node by double click
			// does not also expand or collapse it.
			e.Cancel = m_bDoubleClicked;
			base.OnBeforeExpand( e );
		}

		protected override void OnBeforeCollapse( TreeViewCancelEventArgs e )
		{
			// Same reason as OnBeforeExpand, for collapse.
			e.Cancel = m_bDoubleClicked;
			base.OnBeforeCollapse( e );
		}
		#endregion
		//------------------------------------------------------=--------------
		#region プロジェクトツリー

		#region コンテキストメニュー
		
		//--- コンテキストメニュー：Project


        private void contextMenuStrip_Project_Opening(object sender, CancelEventArgs e)
        {
            // Lock and unlock are enabled opposite to each other. Program Open is also set here,
            // and the program menu's Opening handler does not touch it, so the state set here
            // carries over to program nodes.
            if (m_tvnProject.IsLocked)
            {//ロック
                this.menuItem_Project_PasswordLock.Enabled = false;
                this.menuItem_Project_PasswordUnlock.Enabled = true;

                this.menuItem_Program_Open.Enabled = false;         // ロック状態ならプログラムは開く禁止
            }
            else
            {//アンロック
                this.menuItem_Project_PasswordLock.Enabled = true;
                this.menuItem_Project_PasswordUnlock.Enabled = false;

                this.menuItem_Program_Open.Enabled = true;          // アンロック状態ならプログラムを開ける
            }

        }

        private void menuItem_Project_Property_Click(object sender, EventArgs e)
		{
			this.ShowProjectPropertyDialog();
		}

		/// <summary>
		/// Locks only with a project, a form and no blocking dialog. Once the dialog leaves the
		/// project locked, the project is saved. On success all tabs close, the toolbox hides and
		/// the tree collapses. If saving fails, Comm is reset to empty.
		/// </summary>
		private void menuItem_Project_PasswordLock_Click(object sender, EventArgs e)
		{
			if( m_tvnProject == null ){
				return;
			}
			if( this.CustomizableLogicForm == null ){
				return;
			}
			if( this.CanLockOtherDialogClose() == false ){
				return;
			}
			using( CustomizableLogicPasswordLockDialog dialog = new CustomizableLogicPasswordLockDialog( CustomizableLogicDef.LockTargetTypes.Project, m_tvnProject ) )
			{
				if( dialog.ShowDialog() == DialogResult.OK && m_tvnProject.IsLocked ){
					if( this.CustomizableLogicForm.SaveProjectForLocked() )
					{
						this.m_tabControl.CloseProgramAll();
						CustomizableLogicToolBox toolBox = CustomizableLogicToolBox.GetInstance();
						if( toolBox != null ){
							toolBox.Hide();
						}
						this.UpdateIconProjectLocked();
					}
					else {
						m_tvnProject.Comm = string.Empty;
					}
				}
			}
		}
		/// <summary>
		/// After a confirmed unlock, the toolbox is shown again, the tree is expanded, and the
		/// startup program is reopened if there is one.
		/// </summary>
		private void menuItem_Project_PasswordUnlock_Click(object sender, EventArgs e)
		{
			if( this.CanLockOtherDialogClose() == false ){
				return;
			}
			using( CustomizableLogicPasswordUnlockDialog dialog = new CustomizableLogicPasswordUnlockDialog( CustomizableLogicDef.LockTargetTypes.Project, m_tvnProject ) )
			{
				if( dialog.ShowDialog() == DialogResult.OK && m_tvnProject.IsLocked == false )
				{
					CustomizableLogicToolBox toolBox = CustomizableLogicToolBox.GetInstance();
					if( toolBox != null ){
						toolBox.Show();
					}
					this.UpdateIconProjectLocked();

					if( this.StartupProgram != null ){
						this.m_tabControl.OpenProgram( this.StartupProgram );
					}
				}
			}
		}

        private void menuItem_Project_MasterFbEdit_Click(object sender, System.EventArgs e)
        {
            this.CreateMasterFbRoot();
        }
		#endregion
		//------------------------------------------------------=--------------
		#region メインプログラムフォルダ

		//--- コンテキストメニュー：ProgramMainNode
		private void contextMenuStrip_ProgramMain_Opening( object sender, CancelEventArgs e )
		{
			// New requires the folder to accept another program. Paste additionally requires a
			// non-empty clipboard.
			this.menuItem_ProgramMain_New.Enabled	= m_tvnProgramMain.CanCreateProgram;
			this.menuItem_ProgramMain_Paste.Enabled	= !m_clipboard.IsEmpty && m_tvnProgramMain.CanCreateProgram;
		}

		private void menuItem_ProgramMain_New_Click( object sender, EventArgs e )
		{
			// The child number is advanced before the dialog opens and rolled back with
			// UndoChildNo when it is cancelled.
			m_tvnProgramMain.MoveNextChildNo();
			using( CustomizableLogicProgramNewDialog programNewDialog = new CustomizableLogicProgramNewDialog( m_tvnProgramMain ) )
			{
				if( programNewDialog.ShowDialog() == DialogResult.OK )
				{
					CustomizableLogicProgramNode tvnProgram = this.CreateNewProgram( programNewDialog.ProgramName );
					if( tvnProgram != null ){
						tvnProgram.Explanation = programNewDialog.Explanation;
					}
					this.SetModify();
				}
				else {
					m_tvnProgramMain.UndoChildNo();
				}
			}
		}

		private void menuItem_ProgramMain_Paste_Click( object sender, EventArgs e )
		{
			if( m_clipboard.IsEmpty != true )
			{
				// FB sources in the clipboard are refused while locked, and a warning is shown.
				// Program sources are not checked for a lock here.
				if( m_clipboard.SourceType == CustomizableLogicXmlNodeClipboard.SourceTypes.LocalFbNode ||
					m_clipboard.SourceType == CustomizableLogicXmlNodeClipboard.SourceTypes.MasterFbNode )
				{
					if( m_clipboard.IsLocked ){
						Common.dispWarning( CustomizableLogicResources.Clipboard_CannotPaste_Locked );
						return;
					}
				}

				m_tvnProgramMain.MoveNextChildNo();
				using( CustomizableLogicProgramNewDialog programNewDialog = new CustomizableLogicProgramNewDialog( m_tvnProgramMain ) )
				{
					if( programNewDialog.ShowDialog() == DialogResult.OK )
					{
						// Copy-paste mode applies only inside this using block.
						using( new CustomizableLogicXmlNodeClipboard.CopyPasteMode() )
						{
							CustomizableLogicProgramNode.ReadFromXml( m_tvnProgramMain, m_clipboard.LayoutXml );

							// The parsed program is the folder's last child. It takes the name and
							// explanation from the dialog, and each contained FB is renamed
							// through UpdateFunctionBlock so the names stay unique.
							CustomizableLogicProgramNode tvnProgram = m_tvnProgramMain.LastChildNode as CustomizableLogicProgramNode;
							if( tvnProgram != null )
							{
								tvnProgram.Text				= programNewDialog.ProgramName;
								tvnProgram.Explanation		= programNewDialog.Explanation;

								foreach( CustomizableLogicFunctionBlockNode fbNode in tvnProgram.GetFunctionBlockNodeList() ){
									this.UpdateFunctionBlock( fbNode, false, false );
								}
								tvnProgram.ResetRelativePath();
								this.SetModify();
							}
						}
					}
					else {
						m_tvnProgramMain.UndoChildNo();
					}
				}
			}
		}
		#endregion
		//------------------------------------------------------=--------------
		#region プログラム

		//--- コンテキストメニュー：ProgramNode

		private void contextMenuStrip_Program_Opening( object sender, CancelEventArgs e )
		{
			// Priority can only be changed when the program folder allows it.
			this.menuItem_Program_Priority.Enabled		= m_tvnProgramMain.CanChangePriority;
		}

		private void menuItem_Program_Open_Click( object sender, EventArgs e )
		{
			CustomizableLogicProgramNode tvnProgram = this.SelectedNode as CustomizableLogicProgramNode;
			if( tvnProgram != null ){
				this.OnOpenProgram( new CustomizableLogicTreeNodeEventArgs(tvnProgram) );
			}
		}

		private void menuItem_Program_Cut_Click( object sender, EventArgs e )
		{
			CustomizableLogicProgramNode tvnProgram = this.SelectedNode as CustomizableLogicProgramNode;
			if( tvnProgram != null ){
				// Cut only records the program in the clipboard with the Cut operation; this
				// handler does not remove the node. It still marks the project modified.
				m_clipboard.Set( CustomizableLogicXmlNodeClipboard.Operations.Cut, CustomizableLogicXmlNodeClipboard.SourceTypes.ProgramNode, tvnProgram );
				this.SetModify();
			}
		}

		private void menuItem_Program_Copy_Click( object sender, EventArgs e )
		{
			CustomizableLogicProgramNode tvnProgram = this.SelectedNode as CustomizableLogicProgramNode;
			if( tvnProgram != null ){
				m_clipboard.Set( CustomizableLogicXmlNodeClipboard.Operations.Copy, CustomizableLogicXmlNodeClipboard.SourceTypes.ProgramNode, tvnProgram );
			}
		}

		private void menuItem_Program_Delete_Click( object sender, EventArgs e )
		{
			CustomizableLogicProgramNode tvnProgram = this.SelectedNode as CustomizableLogicProgramNode;
			if( tvnProgram != null )
			{
				// Deletes only after OK in the confirmation box.
				if( Common.dispInfoOKCancel( string.Format( CustomizableLogicResources.Common_DeleteConfirm_Format, tvnProgram.Text ) ) == DialogResult.OK ){
					tvnProgram.Delete( this );
					this.SetModify();
				}
			}
		}

		private void menuItem_Program_Priority_Click( object sender, EventArgs e )
		{
			CustomizableLogicProgramNode tvnProgram = this.SelectedNode as CustomizableLogicProgramNode;
			if( tvnProgram != null ){
				using( CustomizableLogicProgramPriorityDialog dialog = new CustomizableLogicProgramPriorityDialog( m_tvnProgramMain, tvnProgram ) ){
					if( dialog.ShowDialog() == DialogResult.OK ){
						this.SetModify();
					}
				}
			}
		}

		private void menuItem_Program_Property_Click( object sender, EventArgs e )
		{
			CustomizableLogicProgramNode tvnProgram = this.SelectedNode as CustomizableLogicProgramNode;
			if( tvnProgram != null ){
				using( CustomizableLogicProgramPropertyDialog dialog = new CustomizableLogicProgramPropertyDialog( m_tvnProgramMain, tvnProgram ) ){
					// Marks the project modified on OK, and also when the priority changed even
					// though the dialog was cancelled.
					if( dialog.ShowDialog() == DialogResult.OK || dialog.IsPriorityChanged ){
						this.SetModify();
					}
				}
			}
		}
		#endregion
		//------------------------------------------------------=--------------
		#region ローカルFBフォルダ

		//--- コンテキストメニュー：LocalFbRootNode

		private void contextMenuStrip_LocalFb_Opening( object sender, CancelEventArgs e )
		{
			// Lock, unlock and open are toggled only for a local FB node; for any other selection
			// they keep their previous state.
			CustomizableLogicLocalFbNode tvnLocalFb = this.SelectedNode as CustomizableLogicLocalFbNode;
			if( tvnLocalFb != null )
            {

				if ( tvnLocalFb.IsLocked)
				{
					this.menuItem_LocalFb_Lock.Enabled = false;
					this.menuItem_LocalFb_Unlock.Enabled = true;

					this.menuItem_LocalFb_Open.Enabled = false;
				}
				else
				{
					this.menuItem_LocalFb_Lock.Enabled = true;
					this.menuItem_LocalFb_Unlock.Enabled = false;

					this.menuItem_LocalFb_Open.Enabled = true;
				}

			}


		}

        private void menuItem_LocalFb_Open_Click(object sender, EventArgs e)
		{
			CustomizableLogicFunctionBlockNode tvnLocalFb = this.SelectedNode as CustomizableLogicFunctionBlockNode;
			if( tvnLocalFb != null ){
				this.OnOpenProgram( new CustomizableLogicTreeNodeEventArgs(tvnLocalFb) );
			}
		}

		private void menuItem_LocalFb_Cut_Click( object sender, EventArgs e )
		{
		}

		private void menuItem_LocalFb_Copy_Click( object sender, EventArgs e )
		{
			CustomizableLogicLocalFbNode tvnLocalFb = this.SelectedNode as CustomizableLogicLocalFbNode;
			if( tvnLocalFb != null ){
				m_clipboard.Set( CustomizableLogicXmlNodeClipboard.Operations.Copy, CustomizableLogicXmlNodeClipboard.SourceTypes.LocalFbNode, tvnLocalFb );
			}
		}

		private void menuItem_LocalFb_Paste_Click( object sender, EventArgs e )
		{
		}

        private void menuItem_LocalFb_Delete_Click(object sender, EventArgs e)
		{
			CustomizableLogicFunctionBlockNode tvnLocalFb = this.SelectedNode as CustomizableLogicFunctionBlockNode;
			// A node without a custom tree node parent, such as a top-level node, is not deleted.
			if( tvnLocalFb != null && tvnLocalFb.Parent is CustomizableLogicTreeNode )
			{
				if( Common.dispInfoOKCancel( string.Format( CustomizableLogicResources.Common_DeleteConfirm_Format, tvnLocalFb.Text ) ) == DialogResult.OK )
				{
					tvnLocalFb.Delete( this );
					this.SetModify();
				}
			}
		}
		
		private void menuItem_LocalFb_Regist_Click( object sender, EventArgs e )
		{
		}

		private void menuItem_LocalFb_Property_Click( object sender, EventArgs e )
		{
			CustomizableLogicFunctionBlockNode tvnLocalFb = this.SelectedNode as CustomizableLogicFunctionBlockNode;
			if( tvnLocalFb != null ){
				using( CustomizableLogicFunctionBlockPropertyDialog dialog = new CustomizableLogicFunctionBlockPropertyDialog( tvnLocalFb ) ){
					// A locked FB opens its properties read-only. OK fires the info-changed
					// notification before the project is marked modified.
					dialog.ReadOnly = tvnLocalFb.IsLocked;
					if( dialog.ShowDialog() == DialogResult.OK ){
						tvnLocalFb.OnFunctionBlockInfoChanged( new EventArgs() );
						this.SetModify();
					}
				}
			}
		}

		private void menuItem_LocalFb_Lock_Click(object sender, EventArgs e)
		{
			CustomizableLogicLocalFbNode tvnLocalFb = this.SelectedNode as CustomizableLogicLocalFbNode;
			if( tvnLocalFb == null ){
				return;
			}
			if( this.CanLockOtherDialogClose() == false ){
				return;
			}
			using( CustomizableLogicPasswordLockDialog dialog = new CustomizableLogicPasswordLockDialog( CustomizableLogicDef.LockTargetTypes.LocalFb, tvnLocalFb ) )
			{
				// Acts only when the dialog confirmed and the FB really is locked. Its tab is
				// closed, listeners are notified, and the node is collapsed with the locked icon.
				if( dialog.ShowDialog() == DialogResult.OK && tvnLocalFb.IsLocked ){
					m_tabControl.CloseProgram( tvnLocalFb );
					tvnLocalFb.OnFunctionBlockInfoChanged( new EventArgs() );
					tvnLocalFb.Collapse();
					tvnLocalFb.UpdateImage();
				}
			}
        }

        private void menuItem_LocalFb_Unlock_Click(object sender, EventArgs e)
		{
			CustomizableLogicLocalFbNode tvnLocalFb = this.SelectedNode as CustomizableLogicLocalFbNode;
			if( tvnLocalFb == null ){
				return;
			}
			if( this.CanLockOtherDialogClose() == false ){
				return;
			}
			using( CustomizableLogicPasswordUnlockDialog dialog = new CustomizableLogicPasswordUnlockDialog( CustomizableLogicDef.LockTargetTypes.LocalFb, tvnLocalFb ) )
			{
				// After unlocking, the node is expanded and its icon refreshed; its tab is not
				// reopened.
				if( dialog.ShowDialog() == DialogResult.OK && tvnLocalFb.IsLocked == false ){
					tvnLocalFb.OnFunctionBlockInfoChanged( new EventArgs() );
					tvnLocalFb.Expand();
					tvnLocalFb.UpdateImage();
				}
			}
        }

		#endregion
		//------------------------------------------------------=--------------
		#region マスターFBフォルダ

		//--- コンテキストメニュー：MasterFbRootNode

		private void contextMenuStrip_MasterFbRoot_Opening( object sender, CancelEventArgs e )
		{
			// Paste is enabled for any non-empty clipboard. The select mode items follow
			// CheckBoxes, so only the one that changes the current mode is enabled.
			this.menuItem_MasterFbRoot_New.Enabled	= m_tvnMasterFbRoot.CanCreateMasterFb;
			this.menuItem_MasterFbRoot_Paste.Enabled = !m_clipboard.IsEmpty;
			if( CheckBoxes ){
				this.menuItem_MasterFbRoot_SelectModeStart.Enabled	= false;
				this.menuItem_MasterFbRoot_SelectModeStop.Enabled	= true;
			} else {
				this.menuItem_MasterFbRoot_SelectModeStart.Enabled	= true;
				this.menuItem_MasterFbRoot_SelectModeStop.Enabled	= false;
			}
		}

		private void menuItem_MasterFbRoot_New_Click( object sender, EventArgs e )
		{
			// No new master FB can be created while the project is locked.
			if( m_tvnProject.IsLocked ){
				Common.dispWarning( CustomizableLogicResources.Lock_NotOperation );
				return;
			}

			m_tvnMasterFbRoot.MoveNextChildNo();
			using( CustomizableLogicFunctionBlockPropertyDialog dialog = new CustomizableLogicFunctionBlockPropertyDialog( m_tvnMasterFbRoot ) ){
				if( dialog.ShowDialog() == DialogResult.OK ){
                    this.CreateMasterFbRoot();
                    // The new master FB is created directly under the root with depth 1.
                    this.CreateMasterFb( m_tvnMasterFbRoot, dialog.CreateFunctionBlockInfo(), 1 );
                }
				else {
					m_tvnMasterFbRoot.UndoChildNo();
				}
			}
		}

		private void menuItem_MasterFbRoot_Paste_Click( object sender, EventArgs e )
		{
			if( m_tvnProject.IsLocked ){
				Common.dispWarning( CustomizableLogicResources.Lock_NotOperation );
				return;
			}

			if( m_clipboard.IsEmpty != true )
			{
				CustomizableLogicFunctionBlockInfo fbInfo = null;
				// A program pasted as a master FB needs new FB info from the dialog; a cancelled
				// dialog rolls back the child number and pastes nothing. Other sources pass null
				// info, so the XML's own info is kept.
				if( m_clipboard.SourceType == CustomizableLogicXmlNodeClipboard.SourceTypes.ProgramNode )
				{
					m_tvnMasterFbRoot.MoveNextChildNo();
					using( CustomizableLogicFunctionBlockPropertyDialog dialog = new CustomizableLogicFunctionBlockPropertyDialog( m_tvnMasterFbRoot ) ){
						if( dialog.ShowDialog() == DialogResult.OK ){
							fbInfo = dialog.CreateFunctionBlockInfo();
						}
						else {
							m_tvnMasterFbRoot.UndoChildNo();
						}
					}
				}

				if( fbInfo != null || m_clipboard.SourceType != CustomizableLogicXmlNodeClipboard.SourceTypes.ProgramNode ){
					using( new CustomizableLogicXmlNodeClipboard.CopyPasteMode() ){
                    // Uses MasterFbPaste, not MasterFbCopy, so AddMasterFb neither renames nor
                    // issues new GUIDs for the pasted FB.
                    this.AddMasterFb( fbInfo, CustomizableLogicDef.FbTypes.MasterFbPaste, m_clipboard.LayoutXml );
                    }
                }
			}
		}

		private void menuItem_MasterFbRoot_SelectModeStart_Click( object sender, EventArgs e )
		{
			// Checkbox mode is used to pick master FBs for export.
			CheckBoxes = true;
		}

		private void menuItem_MasterFbRoot_SelectModeStop_Click( object sender, EventArgs e )
		{
			// Leaving select mode does not clear checks, and it expands each top-level node.
			CheckBoxes = false;
			foreach( TreeNode tvnNode in this.Nodes ){
				tvnNode.Expand();
			}
		}
		#endregion
		//------------------------------------------------------=--------------
		#region マスターFB
		//--- コンテキストメニュー：MasterFbNode

		private void contextMenuStrip_MasterFb_Opening( object sender, CancelEventArgs e )
		{
			CustomizableLogicMasterFbNode subMasterFb = this.SelectedNode as CustomizableLogicMasterFbNode;
			// Save, cut and delete need a template master FB that is not locked; save also needs
			// pending changes. Copy is left enabled in every case.
			menuItem_MasterFb_Save.Enabled			= ( subMasterFb != null && subMasterFb.IsTemplate && subMasterFb.IsNeedSave && !subMasterFb.IsLocked );
			menuItem_MasterFb_Cut.Enabled			= ( subMasterFb != null && subMasterFb.IsTemplate && !subMasterFb.IsLocked );
			menuItem_MasterFb_Delete.Enabled		= ( subMasterFb != null && subMasterFb.IsTemplate && !subMasterFb.IsLocked );

			if( subMasterFb != null )
			{
				if( subMasterFb.IsLocked )
				{
					this.menuItem_MasterFb_Lock.Enabled		= false;
					this.menuItem_MasterFb_Unlock.Enabled	= true;
					this.menuItem_MasterFb_Open.Enabled		= false;
				}
				else
				{
					this.menuItem_MasterFb_Lock.Enabled		= true;
					this.menuItem_MasterFb_Unlock.Enabled	= false;
					this.menuItem_MasterFb_Open.Enabled		= true;
				}
			}
			menuItem_MasterFb_Export.Enabled		= false;
			// Export becomes enabled once any node in the master root's list is checked.
			List<CustomizableLogicXmlNode> childeNodes = m_tvnMasterFbRoot.GetChildNodeList(true);
			foreach (CustomizableLogicXmlNode childNode in childeNodes)
			{
				if (childNode.Checked)
				{
					menuItem_MasterFb_Export.Enabled		= true;
					break;
				}
			}
		}
        
		private void menuItem_MasterFb_Open_Click( object sender, EventArgs e )
		{
			CustomizableLogicFunctionBlockNode tvnFunctionBlock = this.SelectedNode as CustomizableLogicFunctionBlockNode;
			if( tvnFunctionBlock != null ){
				OnOpenProgram( new CustomizableLogicTreeNodeEventArgs( tvnFunctionBlock ) );
			}
		}

		private void menuItem_MasterFb_Save_Click( object sender, EventArgs e )
		{
			// Reset first, so any early exit reports failure.
			m_bSaveSelectedMasterFb = false;

            CustomizableLogicMasterFbNode subMasterFb = this.SelectedNode as CustomizableLogicMasterFbNode;
			// Open and ReadLayout must both succeed before anything is written.
			if( subMasterFb != null && subMasterFb.Open() )
			{
				if( subMasterFb.ReadLayout() )
				{
					// Every node returned by CollectSaveNode is written. The first failure stops
					// the loop, and this handler shows its own error in addition to the one
					// SaveMasterFb already showed.
					List<CustomizableLogicMasterFbNode> saveNodeList = subMasterFb.CollectSaveNode();
					foreach( CustomizableLogicMasterFbNode fbNode in saveNodeList ){
						if( !SaveMasterFb( fbNode ) ){
							Common.dispError( string.Format( CustomizableLogicResources.MasterFb_WriteFailed, subMasterFb.FunctionBlockName ) );
							return;
						}
					}
					this.SetModify();
					m_bSaveSelectedMasterFb = true;
				}
				else {
					Common.dispError( string.Format( CustomizableLogicResources.MasterFb_WriteFailed, subMasterFb.FunctionBlockName ) );
				}
			}
		}
        
		private void menuItem_MasterFb_Cut_Click( object sender, EventArgs e )
		{
			CustomizableLogicMasterFbNode subMasterFb = this.SelectedNode as CustomizableLogicMasterFbNode;
			if( subMasterFb != null ){
				// The layout is read first, so the clipboard gets the full content. The node stays
				// in the tree.
				if( subMasterFb.ReadLayout() ){
					m_clipboard.Set( CustomizableLogicXmlNodeClipboard.Operations.Cut, CustomizableLogicXmlNodeClipboard.SourceTypes.MasterFbNode, subMasterFb );
					this.SetModify();
				}
			}
		}

		private void menuItem_MasterFb_Copy_Click( object sender, EventArgs e )
		{
			CustomizableLogicMasterFbNode subMasterFb = this.SelectedNode as CustomizableLogicMasterFbNode;
			if( subMasterFb != null ){
				if( subMasterFb.ReadLayout() ){
					m_clipboard.Set( CustomizableLogicXmlNodeClipboard.Operations.Copy, CustomizableLogicXmlNodeClipboard.SourceTypes.MasterFbNode, subMasterFb );
				}
			}
		}

		private void menuItem_MasterFb_Paste_Click( object sender, EventArgs e )
		{
		}

		private void menuItem_MasterFb_Delete_Click( object sender, EventArgs e )
		{
			CustomizableLogicFunctionBlockNode tvnSubMasterFb = this.SelectedNode as CustomizableLogicFunctionBlockNode;
			// Any FB node with a custom tree node parent can be deleted here.
			if( tvnSubMasterFb != null && tvnSubMasterFb.Parent is CustomizableLogicTreeNode )
			{
				if( Common.dispInfoOKCancel( string.Format( CustomizableLogicResources.Common_DeleteConfirm_Format, tvnSubMasterFb.Text ) ) == DialogResult.OK ){
					tvnSubMasterFb.Delete( this );
					this.SetModify();
				}
			}
		}

		private void menuItem_MasterFb_Property_Click( object sender, EventArgs e )
		{
			CustomizableLogicMasterFbNode tvnSubMasterFb = this.SelectedNode as CustomizableLogicMasterFbNode;
			if( tvnSubMasterFb != null ){
				if( tvnSubMasterFb.ReadLayout() ){
					using( CustomizableLogicFunctionBlockPropertyDialog dialog = new CustomizableLogicFunctionBlockPropertyDialog( tvnSubMasterFb ) ){
						// Read-only when editing is off, the FB is not a template, or it is
						// locked. On OK, the new info is pushed to the master root.
						dialog.ReadOnly = !m_bEditable || !tvnSubMasterFb.IsTemplate || tvnSubMasterFb.IsLocked;
						if( dialog.ShowDialog() == DialogResult.OK ){
							m_tvnMasterFbRoot.UpdateMasterFbProperty( tvnSubMasterFb.FunctionBlockInfo );
							this.SetModify();
						}
					}
				}
			}
		}

		private void menuItem_MasterFb_Lock_Click(object sender, EventArgs e)
		{
			CustomizableLogicMasterFbNode tvnSubMasterFb = this.SelectedNode as CustomizableLogicMasterFbNode;
			if( tvnSubMasterFb == null ){
				return;
			}
			if( this.CanLockOtherDialogClose() == false ){
				return;
			}
			using( CustomizableLogicPasswordLockDialog dialog = new CustomizableLogicPasswordLockDialog( CustomizableLogicDef.LockTargetTypes.MasterFb, tvnSubMasterFb ) )
			{
				if( dialog.ShowDialog() == DialogResult.OK && tvnSubMasterFb.IsLocked )
				{
					// The lock is copied to every node sharing the master GUID. Their tabs are
					// closed, and they are collapsed and redrawn.
					IList<CustomizableLogicMasterFbNode> fbNodeList = m_tvnMasterFbRoot.GetMasterFbNodeList( tvnSubMasterFb.FunctionBlockInfo.MasterGuid );
					foreach( CustomizableLogicMasterFbNode node in fbNodeList )
					{
						node.Comm = tvnSubMasterFb.Comm;
						m_tabControl.CloseProgram( node );
						node.OnFunctionBlockInfoChanged( new EventArgs() );
						node.Collapse();
						node.UpdateImage();
						node.OnAfterPropertyChanged();
					}

					// The save handler acts on the selected node, which is tvnSubMasterFb.
					this.menuItem_MasterFb_Save_Click( this.menuItem_MasterFb_Save, new EventArgs() );	// ロック状態も、保存する
				}
			}
		}

		private void menuItem_MasterFb_Unlock_Click(object sender, EventArgs e)
		{
			CustomizableLogicMasterFbNode tvnSubMasterFb = this.SelectedNode as CustomizableLogicMasterFbNode;
			if( tvnSubMasterFb == null ){
				return;
			}
			if( this.CanLockOtherDialogClose() == false ){
				return;
			}
			using( CustomizableLogicPasswordUnlockDialog dialog = new CustomizableLogicPasswordUnlockDialog( CustomizableLogicDef.LockTargetTypes.MasterFb, tvnSubMasterFb ) )
			{
				if( dialog.ShowDialog() == DialogResult.OK && tvnSubMasterFb.IsLocked == false )
				{
					// Unlocking clears Comm on every node sharing the master GUID, then saves
					// through the selected node.
					IList<CustomizableLogicMasterFbNode> fbNodeList = m_tvnMasterFbRoot.GetMasterFbNodeList( tvnSubMasterFb.FunctionBlockInfo.MasterGuid );
					foreach( CustomizableLogicMasterFbNode node in fbNodeList )
					{						
						node.Comm = string.Empty;
						node.OnFunctionBlockInfoChanged( new EventArgs() );
						node.Expand();
						node.UpdateImage();
						node.OnAfterPropertyChanged();
					}

					this.menuItem_MasterFb_Save_Click( this.menuItem_MasterFb_Save, new EventArgs() );	// ロック解除状態も、保存する
				}
			}
		}

        /// <summary>
        /// Unpacks the chosen file into a temporary zip and extracts each entry straight into the
        /// master FB folder under a collision-free name. Name and GUID maps are built along the
        /// way. Each file is then corrected, added to the tree and the toolbox, and finally the
        /// master FBs are saved.
        /// </summary>
        private void menuItem_MasterFbRoot_Import_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = Common.GetUserDefaultDocument("");
                dialog.DefaultExt = "exfbl";
                dialog.Filter = string.Format(CustomizableLogicResources.FunctionBlock_ExportFile_Filter_Format, "exfbl");
                dialog.FileOk += new System.ComponentModel.CancelEventHandler(ALRIRIO.Common.IsSaveFilePathFileOkHandler);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (ALRIRIO.Common.dispInfoOKCancel(CustomizableLogicResources.FunctionBlock_Import_Confirm) == DialogResult.OK)
                    {
                        // CreateDirectory also returns an existing folder. The finally block
                        // deletes it with all contents, even on error.
                        DirectoryInfo directoryInfo = Directory.CreateDirectory(Path.Combine(Common.GetUserDefaultDocument(""), ".import_tmp"));
                        try
                        {
                            Dictionary<string, string> nameMap = new Dictionary<string, string>();
                            Dictionary<string, string> guidMap = new Dictionary<string, string>();
                            string tmpZipPath = Path.Combine(directoryInfo.FullName, "export.zip");
                            ALRIRIO.Common.DecompressionFile(dialog.FileName, tmpZipPath);
                            List<string> importedPathList = new List<string>();
                            using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(tmpZipPath))
                            {
                                foreach (ZipArchiveEntry file in archive.Entries)
                                {
                                    string path = Path.Combine(CustomizableLogicIni.CSTMINF.MasterFBFullPath, file.Name);
                                    // Extracted files stay in the master FB folder even if a later
                                    // step fails.
                                    string altPath = GetAlternateImportFbFilePath(path);
                                    file.ExtractToFile(altPath);
                                    importedPathList.Add(altPath);
                                    // Reads the header from the extracted file, so it must run
                                    // after ExtractToFile.
                                    UpdateImportReplaceMap(path, altPath, nameMap, guidMap);
                                }
                            }
                            // 実際の読み込み
                            CustomizableLogicToolBox toolBox = CustomizableLogicToolBox.GetInstance();
                            // Runs only after every entry has been extracted and mapped. This way
                            // references between imported FBs are rewritten with the complete
                            // maps.
                            foreach (string path in importedPathList)
                            {
                                CustomizableLogicMasterFbInfo masterFbInfo = CustomizableLogicFunc.ReadMasterFbHeader(path);
                                StringBuilder fbLogicXml = CustomizableLogicFunc.ReadStringFromFile(path);
                                fbLogicXml = this.CorrectImportFbInfo(masterFbInfo, fbLogicXml, nameMap, guidMap);
                                AddMasterFb(masterFbInfo, CustomizableLogicDef.FbTypes.MasterFb, fbLogicXml);
                                toolBox.AddMasterFb(masterFbInfo);
                            }
                            ALRIRIO.Common.dispInfoOK(CustomizableLogicResources.FunctionBlock_Import_Succeeded);
                            this.SaveMasterFb();
                        }
                        finally
                        {
                            directoryInfo.Delete(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Packs every checked master FB, together with its master FB descendants, into a zip, then
        /// compresses that zip to the chosen file. Checks on non-master nodes produce one warning
        /// but do not stop the export.
        /// </summary>
        private void menuItem_MasterFb_Export_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
				dialog.InitialDirectory	= Common.GetUserDefaultDocument("");
                dialog.DefaultExt = "exfbl";
                dialog.Filter = string.Format(CustomizableLogicResources.FunctionBlock_ExportFile_Filter_Format, "exfbl");
				List<TreeNode> treeNodes = new List<TreeNode>();
				treeNodes.AddRange(m_tvnLocalFbRoot.GetChildNodeList(true));
				treeNodes.AddRange(m_tvnProgramMain.GetChildNodeList(true));
				treeNodes.Add(m_tvnProject);
				treeNodes.Add(m_tvnLocalFbRoot);
				treeNodes.Add(m_tvnProgramMain);
				treeNodes.Add(m_tvnMasterFbRoot);
				foreach( TreeNode node in treeNodes)
				{
					if(node.Checked)
					{
						Common.dispWarning(CustomizableLogicResources.FunctionBlock_Export_UnrelatedNodeChecked);
						break;
					}
				}
                dialog.FileOk += new System.ComponentModel.CancelEventHandler(Common.IsSaveFilePathFileOkHandler);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (Common.dispInfoOKCancel(CustomizableLogicResources.FunctionBlock_Export_Confirm) == DialogResult.OK)
                    {
                        DirectoryInfo directoryInfo = Directory.CreateDirectory(Path.Combine(Common.GetUserDefaultDocument(""), "export_tmp"));
                        try
                        {
                            List<CustomizableLogicXmlNode> childeNodes = m_tvnMasterFbRoot.GetChildNodeList(true);
                            // The zip is built inside the temporary folder, which the finally
                            // block removes.
                            using (ZipArchive archive = ZipFile.Open(Path.Combine(directoryInfo.FullName, "export.zip"), ZipArchiveMode.Update))
                            {// 圧縮ファイル作成
								List<CustomizableLogicMasterFbNode> checkedMasterFbNodes = new List<CustomizableLogicMasterFbNode>();
								foreach (CustomizableLogicMasterFbNode node in childeNodes)
                                {// 親ノードの処理
									if (node.Checked)
                                    {
										// Deduplicates by FB name, so two checked instances of one
										// master produce a single file.
										if(!containsFbNodeInList(node.FunctionBlockName, checkedMasterFbNodes))
                                        {
											checkedMasterFbNodes.Add(node);
                                        }
										foreach(CustomizableLogicMasterFbNode  childMasterFbNode in node.GetChildNodeList(true))
                                        {// 子ノードの処理
											if (!containsFbNodeInList(childMasterFbNode.FunctionBlockName, checkedMasterFbNodes))
                                            {// FB名が重複しないように
                                                checkedMasterFbNodes.Add(childMasterFbNode);
                                            }
										}
                                    }
                                }
								// 抽出したもので、保存と圧縮
								foreach (CustomizableLogicMasterFbNode node in checkedMasterFbNodes)
								{
									// The file is named after the FB and its file type;
									// ChangeEncriptedExtention then swaps the extension.
									string name = string.Format("{0}.{1}", node.FunctionBlockName, CustomizableLogicFunc.GetExtention(node.FileType));
									string path = Path.Combine(directoryInfo.FullName, name);
									path = CustomizableLogicFunc.ChangeEncriptedExtention(path);
									// A layout that is not yet loaded is read before saving, so
									// that the file is complete.
									if (!node.IsLayoutReaded)
									{
										node.ReadLayout();
									}
									node.SaveAsMasterFb(path);

									// The entry name is taken from the final path, because the
									// extension may have changed.
									name = new FileInfo(path).Name;
									archive.CreateEntryFromFile(path, name, CompressionLevel.Optimal);
								}
                            }
                            ALRIRIO.Common.CompressionFile(Path.Combine(directoryInfo.FullName, "export.zip"), dialog.FileName);
                            Common.dispInfoOK(CustomizableLogicResources.FunctionBlock_Export_Succeeded);
                            // チェックを外す
                            foreach( CustomizableLogicXmlNode node in childeNodes)
                            {
                                    // After a successful export all checks are cleared; after an
                                    // error they stay.
                                    if(node.Checked)
                                        node.Checked = false;
                            }
                        }
                        finally
                        {
                            directoryInfo.Delete(true);
                        }
                    }
                }
            }
        }
		/// <summary>
		/// Exact, case-sensitive match on FunctionBlockName.
		/// </summary>
		private bool containsFbNodeInList(string fbName, List<CustomizableLogicMasterFbNode> list)
        {
			foreach(CustomizableLogicMasterFbNode node in list)
            {
				if (node.FunctionBlockName == fbName)
					return true;
            }
			return false;
        }
        private string GetAlternateImportFbFilePath(string path)
        {
            // 同一のFBファイルが存在する場合、ファイル名を変更する
            FileInfo info = new FileInfo(path);
            string dir = info.Directory.FullName;
            string nameWithoutExtension = info.Name.Substring(0, info.Name.Length - info.Extension.Length);
            // Tries "Name", then "Name_1", "Name_2" and so on. A candidate is free only if neither
            // it nor its NotEncriptedFb-extension variant exists; for example, if "Foo" is taken
            // the result is "Foo_1". The loop has no upper bound.
            for (int index = 0; ; index++)
            {
                string newName = index == 0 ? nameWithoutExtension : string.Format("{0}_{1}", nameWithoutExtension, index);
                string altPath = Path.Combine(dir, string.Format("{0}{1}", newName, info.Extension));
                string encPath = Path.ChangeExtension(altPath, CustomizableLogicFunc.GetExtention(CustomizableLogicDef.FileTypes.NotEncriptedFb));
                if (!File.Exists(altPath) && !File.Exists(encPath))
                {
                    path = altPath;
                    break;
                }
            }

            return path;
        }

        private string UpdateImportReplaceMap(string path, string altPath, Dictionary<string, string> nameMap, Dictionary<string, string> guidMap)
        {
            FileInfo info = new FileInfo(path);
            FileInfo altInfo = new FileInfo(altPath);
            string nameWithoutExtension = info.Name.Substring(0, info.Name.Length - info.Extension.Length);
            string altNameWithoutExtension = altInfo.Name.Substring(0, altInfo.Name.Length - altInfo.Extension.Length);
            // A rename is recorded only when GetAlternateImportFbFilePath changed the name.
            if (nameWithoutExtension != altNameWithoutExtension)
            {
                nameMap[nameWithoutExtension] = altNameWithoutExtension;
            }
            // 同一GUIDが存在する場合、GUIDを新規にする
            CustomizableLogicMasterFbInfo masterFbInfo = CustomizableLogicFunc.ReadMasterFbHeader(altPath);
            string guid = masterFbInfo.MasterGuid;
            // The header GUID keeps its value unless a node in the master root's list already has
            // it; in that case a new GUID is generated.
            foreach (CustomizableLogicMasterFbNode node in this.m_tvnMasterFbRoot.GetChildNodeList(false))
            {
                if (node.FunctionBlockInfo.MasterGuid== guid)
                {
                    guid = Guid.NewGuid().ToString();
                    break;
                }
            }
            // Every imported file gets an entry, even an identity one, because CorrectImportFbInfo
            // looks it up without checking.
            guidMap[masterFbInfo.MasterGuid] = guid;
            return altPath;
        }

        private StringBuilder CorrectImportFbInfo(CustomizableLogicMasterFbInfo masterFbInfo, StringBuilder orgSource, Dictionary<string, string> nameMap, Dictionary<string, string> guidMap)
        {
            // 先頭にインポートするFB情報（ファイルの先頭にのみ存在）とGUID置換
            if (nameMap.ContainsKey(masterFbInfo.Name))
            {
                masterFbInfo.Name = nameMap[masterFbInfo.Name];
            }
            // Writes the mapped GUID into the private m_strMasterGuid field of the header info
            // through reflection.
            typeof(CustomizableLogicFunctionBlockInfo).GetField("m_strMasterGuid", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .SetValue(masterFbInfo, guidMap[masterFbInfo.MasterGuid]);
            
            // FB構成情報置換
            string source = orgSource.ToString();
            // GUID置換
            foreach (string key in guidMap.Keys)
            {
                // GUIDs are replaced only where they form a whole element text between > and <.
                source = source.Replace(">" + key + "<", ">" + guidMap[key] + "<");
            }
            // FB名置換
            foreach (string key in nameMap.Keys)
            {
                string name = nameMap[key];
                // Names are replaced as element text, as backslash-prefixed element text, and as a
                // quoted backslash-prefixed value. With "Foo" mapped to "Foo_1", >\Foo< becomes
                // >\Foo_1<, while >FooBar< is left unchanged.
                source = source.Replace(">" + key + "<", ">" + name + "<");
                source = source.Replace(">\\" + key + "<", ">\\" + name + "<");
                source = source.Replace("\"\\" + key + "\"", "\"\\" + name + "\"");
            }
            return new StringBuilder(source);
        }

        #endregion
        #endregion
        //------------------------------------------------------=--------------
        #region IDisposable メンバ

        protected override void Dispose( bool disposing )
		{
			// Clears the nodes and clipboard and drops the tab control reference. After disposal
			// the image index map is null.
			if( disposing ){
				Clear();
				m_tabControl = null;
				if( m_imageIndexDictionary != null ){
					m_imageIndexDictionary.Clear();
				}
				m_imageIndexDictionary = null;
			}

			if( disposing && ( components != null ) )
			{
				// Disposes the designer components, including the menus and image list.
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		//------------------------------------------------------=--------------
		#region Windows フォーム デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components					= new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( CustomizableLogicTreeView ) );
			this.contextMenuStrip_ProgramMain		= new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItem_ProgramMain_New			= new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_ProgramMain1	= new System.Windows.Forms.ToolStripSeparator();
			this.menuItem_ProgramMain_Paste			= new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip_Program			= new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItem_Program_Open				= new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_Program1		= new System.Windows.Forms.ToolStripSeparator();
			this.menuItem_Program_Cut				= new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_Program_Copy				= new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_Program_Delete			= new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_Program2		= new System.Windows.Forms.ToolStripSeparator();
			this.menuItem_Program_Priority			= new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_Program3		= new System.Windows.Forms.ToolStripSeparator();
			this.menuItem_Program_Property			= new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip_LocalFb			= new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItem_LocalFb_Open				= new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_LocalFb1		= new System.Windows.Forms.ToolStripSeparator();
			this.menuItem_LocalFb_Copy				= new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_LocalFb2		= new System.Windows.Forms.ToolStripSeparator();
			this.menuItem_LocalFb_Lock				= new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_LocalFb_Unlock			= new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_LocalFb3		= new System.Windows.Forms.ToolStripSeparator();
			this.menuItem_LocalFb_Property			= new System.Windows.Forms.ToolStripMenuItem();
            this.imageList                          = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip_Project			= new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItem_Project_PasswordLock		= new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_Project_PasswordUnlock	= new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_Project			= new System.Windows.Forms.ToolStripSeparator();
			this.menuItem_Project_Property			= new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip_MasterFb			= new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItem_MasterFb_Open				= new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_MasterFb1		= new System.Windows.Forms.ToolStripSeparator();
			this.menuItem_MasterFb_Save				= new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_MasterFb2		= new System.Windows.Forms.ToolStripSeparator();
			this.menuItem_MasterFb_Cut				= new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_MasterFb_Copy				= new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_MasterFb_Delete			= new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_MasterFb_Export           = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_MasterFb3		= new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator_MasterFb4		= new System.Windows.Forms.ToolStripSeparator();
			this.menuItem_MasterFb_Lock				= new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_MasterFb_Unlock			= new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_MasterFb5       = new System.Windows.Forms.ToolStripSeparator();
			this.menuItem_MasterFb_Property			= new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip_MasterFbRoot		= new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItem_MasterFbRoot_New			= new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_MasterFbRoot1	= new System.Windows.Forms.ToolStripSeparator();
			this.menuItem_MasterFbRoot_Paste		= new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_MasterFbRoot2	= new System.Windows.Forms.ToolStripSeparator();
			this.menuItem_MasterFbRoot_SelectModeStart	= new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem_MasterFbRoot_SelectModeStop	= new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_MasterFbRoot3		= new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_MasterFbRoot_Import		    = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_ProgramMain.SuspendLayout();
            this.contextMenuStrip_Program.SuspendLayout();
            this.contextMenuStrip_LocalFb.SuspendLayout();
            this.contextMenuStrip_Project.SuspendLayout();
            this.contextMenuStrip_MasterFb.SuspendLayout();
            this.contextMenuStrip_MasterFbRoot.SuspendLayout();
            this.SuspendLayout();

			//
			// contextMenuStrip_ProgramMain
			//
			resources.ApplyResources( this.contextMenuStrip_ProgramMain, "contextMenuStrip_ProgramMain" );
			this.contextMenuStrip_ProgramMain.ImageScalingSize = new System.Drawing.Size( 20, 20 );
			this.contextMenuStrip_ProgramMain.Items.AddRange( new System.Windows.Forms.ToolStripItem[] { this.menuItem_ProgramMain_New, this.toolStripSeparator_ProgramMain1, this.menuItem_ProgramMain_Paste } );
			this.contextMenuStrip_ProgramMain.Name = "contextMenuStrip1";
			this.contextMenuStrip_ProgramMain.Opening += new System.ComponentModel.CancelEventHandler( this.contextMenuStrip_ProgramMain_Opening );
			//
			// menuItem_ProgramMain_New
			//
			resources.ApplyResources( this.menuItem_ProgramMain_New, "menuItem_ProgramMain_New" );
			this.menuItem_ProgramMain_New.Name = "menuItem_ProgramMain_New";
			this.menuItem_ProgramMain_New.Click += new System.EventHandler( this.menuItem_ProgramMain_New_Click );
			//
			// toolStripSeparator_ProgramMain1
			//
			resources.ApplyResources( this.toolStripSeparator_ProgramMain1, "toolStripSeparator_ProgramMain1" );
			this.toolStripSeparator_ProgramMain1.Name = "toolStripSeparator_ProgramMain1";
			//
			// menuItem_ProgramMain_Paste
			//
			resources.ApplyResources( this.menuItem_ProgramMain_Paste, "menuItem_ProgramMain_Paste" );
			this.menuItem_ProgramMain_Paste.Name = "menuItem_ProgramMain_Paste";
			this.menuItem_ProgramMain_Paste.Click += new System.EventHandler( this.menuItem_ProgramMain_Paste_Click );
			//
			// contextMenuStrip_Program
			//
			resources.ApplyResources( this.contextMenuStrip_Program, "contextMenuStrip_Program" );
			this.contextMenuStrip_Program.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.contextMenuStrip_Program.Items.AddRange( new System.Windows.Forms.ToolStripItem[] { this.menuItem_Program_Open, this.toolStripSeparator_Program1, this.menuItem_Program_Cut, this.menuItem_Program_Copy, this.menuItem_Program_Delete, this.toolStripSeparator_Program2, this.menuItem_Program_Priority, this.toolStripSeparator_Program3, this.menuItem_Program_Property } );
			this.contextMenuStrip_Program.Name = "contextMenuStrip_Program";
			this.contextMenuStrip_Program.Opening += new System.ComponentModel.CancelEventHandler( this.contextMenuStrip_Program_Opening );
			//
			// menuItem_Program_Open
			//
			resources.ApplyResources( this.menuItem_Program_Open, "menuItem_Program_Open" );
			this.menuItem_Program_Open.Name = "menuItem_Program_Open";
			this.menuItem_Program_Open.Click += new System.EventHandler( this.menuItem_Program_Open_Click );
			//
			// toolStripSeparator_Program1
			//
			resources.ApplyResources( this.toolStripSeparator_Program1, "toolStripSeparator_Program1" );
			this.toolStripSeparator_Program1.Name = "toolStripSeparator_Program1";
			//
			// menuItem_Program_Cut
			//
			resources.ApplyResources( this.menuItem_Program_Cut, "menuItem_Program_Cut" );
			this.menuItem_Program_Cut.Name = "menuItem_Program_Cut";
			this.menuItem_Program_Cut.Click += new System.EventHandler( this.menuItem_Program_Cut_Click );
			//
			// menuItem_Program_Copy
			//
			resources.ApplyResources( this.menuItem_Program_Copy, "menuItem_Program_Copy" );
			this.menuItem_Program_Copy.Name = "menuItem_Program_Copy";
			this.menuItem_Program_Copy.Click += new System.EventHandler( this.menuItem_Program_Copy_Click );
			//
			// menuItem_Program_Delete
			//
			resources.ApplyResources( this.menuItem_Program_Delete, "menuItem_Program_Delete" );
			this.menuItem_Program_Delete.Name = "menuItem_Program_Delete";
			this.menuItem_Program_Delete.Click += new System.EventHandler( this.menuItem_Program_Delete_Click );
			//
			// toolStripSeparator_Program2
			//
			resources.ApplyResources( this.toolStripSeparator_Program2, "toolStripSeparator_Program2" );
			this.toolStripSeparator_Program2.Name = "toolStripSeparator_Program2";
			//
			// menuItem_Program_Priority
			//
			resources.ApplyResources( this.menuItem_Program_Priority, "menuItem_Program_Priority" );
			this.menuItem_Program_Priority.Name = "menuItem_Program_Priority";
			this.menuItem_Program_Priority.Click += new System.EventHandler( this.menuItem_Program_Priority_Click );
			//
			// toolStripSeparator_Program3
			//
			resources.ApplyResources( this.toolStripSeparator_Program3, "toolStripSeparator_Program3" );
			this.toolStripSeparator_Program3.Name = "toolStripSeparator_Program3";
			//
			// menuItem_Program_Property
			//
			resources.ApplyResources( this.menuItem_Program_Property, "menuItem_Program_Property" );
			this.menuItem_Program_Property.Name = "menuItem_Program_Property";
			this.menuItem_Program_Property.Click += new System.EventHandler( this.menuItem_Program_Property_Click );
			//
			// contextMenuStrip_LocalFb
			//
			resources.ApplyResources( this.contextMenuStrip_LocalFb, "contextMenuStrip_LocalFb" );
			this.contextMenuStrip_LocalFb.ImageScalingSize = new System.Drawing.Size( 20, 20 );
			this.contextMenuStrip_LocalFb.Items.AddRange( new System.Windows.Forms.ToolStripItem[] { this.menuItem_LocalFb_Open, this.toolStripSeparator_LocalFb1, this.menuItem_LocalFb_Copy, this.toolStripSeparator_LocalFb2, this.menuItem_LocalFb_Lock, this.menuItem_LocalFb_Unlock, this.toolStripSeparator_LocalFb3, this.menuItem_LocalFb_Property } );
			this.contextMenuStrip_LocalFb.Name = "contextMenuStrip_LocalFb";
			this.contextMenuStrip_LocalFb.Opening += new System.ComponentModel.CancelEventHandler( this.contextMenuStrip_LocalFb_Opening );
			//
			// menuItem_LocalFb_Open
			//
			resources.ApplyResources( this.menuItem_LocalFb_Open, "menuItem_LocalFb_Open" );
			this.menuItem_LocalFb_Open.Name = "menuItem_LocalFb_Open";
			this.menuItem_LocalFb_Open.Click += new System.EventHandler( this.menuItem_LocalFb_Open_Click );
			//
			// toolStripSeparator_LocalFb1
			//
			resources.ApplyResources( this.toolStripSeparator_LocalFb1, "toolStripSeparator_LocalFb1" );
			this.toolStripSeparator_LocalFb1.Name = "toolStripSeparator_LocalFb1";
			//
			// menuItem_LocalFb_Copy
			//
			resources.ApplyResources( this.menuItem_LocalFb_Copy, "menuItem_LocalFb_Copy" );
			this.menuItem_LocalFb_Copy.Name = "menuItem_LocalFb_Copy";
			this.menuItem_LocalFb_Copy.Click += new System.EventHandler( this.menuItem_LocalFb_Copy_Click );
			//
			// toolStripSeparator_LocalFb2
			//
			resources.ApplyResources( this.toolStripSeparator_LocalFb2, "toolStripSeparator_LocalFb2" );
			this.toolStripSeparator_LocalFb2.Name = "toolStripSeparator_LocalFb2";
			//
			// menuItem_LocalFb_Lock
			//
			resources.ApplyResources( this.menuItem_LocalFb_Lock, "menuItem_LocalFb_Lock" );
			this.menuItem_LocalFb_Lock.Name = "menuItem_LocalFb_Lock";
			this.menuItem_LocalFb_Lock.Click += new System.EventHandler( this.menuItem_LocalFb_Lock_Click );
			//
			// menuItem_LocalFb_Unlock
			//
			resources.ApplyResources( this.menuItem_LocalFb_Unlock, "menuItem_LocalFb_Unlock" );
			this.menuItem_LocalFb_Unlock.Name = "menuItem_LocalFb_Unlock";
			this.menuItem_LocalFb_Unlock.Click += new System.EventHandler( this.menuItem_LocalFb_Unlock_Click );
			//
			// toolStripSeparator_LocalFb3
			//
			resources.ApplyResources( this.toolStripSeparator_LocalFb3, "toolStripSeparator_LocalFb3" );
			this.toolStripSeparator_LocalFb3.Name = "toolStripSeparator_LocalFb3";
			//
			// menuItem_LocalFb_Property
			//
			resources.ApplyResources( this.menuItem_LocalFb_Property, "menuItem_LocalFb_Property" );
			this.menuItem_LocalFb_Property.Name = "menuItem_LocalFb_Property";
			this.menuItem_LocalFb_Property.Click += new System.EventHandler( this.menuItem_LocalFb_Property_Click );
			//
			// imageList
			//
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources( this.imageList, "imageList" );
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			//
			// contextMenuStrip_Project
			//
			resources.ApplyResources( this.contextMenuStrip_Project, "contextMenuStrip_Project" );
			this.contextMenuStrip_Project.ImageScalingSize = new System.Drawing.Size( 20, 20 );
			this.contextMenuStrip_Project.Items.AddRange( new System.Windows.Forms.ToolStripItem[] { this.menuItem_Project_PasswordLock, this.menuItem_Project_PasswordUnlock, this.toolStripSeparator_Project, this.menuItem_Project_Property } );
			this.contextMenuStrip_Project.Name = "contextMenuStrip_Project";
			this.contextMenuStrip_Project.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Project_Opening);
			//
			// menuItem_Project_PasswordLock
			//
			resources.ApplyResources( this.menuItem_Project_PasswordLock, "menuItem_Project_PasswordLock" );
			this.menuItem_Project_PasswordLock.Name = "menuItem_Project_PasswordLock";
			this.menuItem_Project_PasswordLock.Click += new System.EventHandler( this.menuItem_Project_PasswordLock_Click );
			//
			// menuItem_Project_PasswordUnlock
			//
			resources.ApplyResources( this.menuItem_Project_PasswordUnlock, "menuItem_Project_PasswordUnlock" );
			this.menuItem_Project_PasswordUnlock.Name = "menuItem_Project_PasswordUnlock";
			this.menuItem_Project_PasswordUnlock.Click += new System.EventHandler( this.menuItem_Project_PasswordUnlock_Click );
			//
			// toolStripSeparator_Project
			//
			resources.ApplyResources( this.toolStripSeparator_Project, "toolStripSeparator_Project" );
			this.toolStripSeparator_Project.Name = "toolStripSeparator_Project";
			//
			// menuItem_Project_Property
			//
			resources.ApplyResources( this.menuItem_Project_Property, "menuItem_Project_Property" );
			this.menuItem_Project_Property.Name = "menuItem_Project_Property";
			this.menuItem_Project_Property.Click += new System.EventHandler( this.menuItem_Project_Property_Click );
			//
			// contextMenuStrip_MasterFb
			//
			resources.ApplyResources( this.contextMenuStrip_MasterFb, "contextMenuStrip_MasterFb" );
			this.contextMenuStrip_MasterFb.ImageScalingSize = new System.Drawing.Size( 20, 20 );
            this.contextMenuStrip_MasterFb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItem_MasterFb_Open, this.toolStripSeparator_MasterFb1, this.menuItem_MasterFb_Save, this.toolStripSeparator_MasterFb2, this.menuItem_MasterFb_Cut, this.menuItem_MasterFb_Copy, this.menuItem_MasterFb_Delete, this.toolStripSeparator_MasterFb3, this.menuItem_MasterFb_Lock, this.menuItem_MasterFb_Unlock, this.toolStripSeparator_MasterFb4, this.menuItem_MasterFb_Export, this.toolStripSeparator_MasterFb5, this.menuItem_MasterFb_Property });
			this.contextMenuStrip_MasterFb.Name = "contextMenuStrip_MasterFb";
			this.contextMenuStrip_MasterFb.Opening += new System.ComponentModel.CancelEventHandler( this.contextMenuStrip_MasterFb_Opening );
			//
			// menuItem_MasterFb_Open
			//
			resources.ApplyResources( this.menuItem_MasterFb_Open, "menuItem_MasterFb_Open" );
			this.menuItem_MasterFb_Open.Name = "menuItem_MasterFb_Open";
			this.menuItem_MasterFb_Open.Click += new System.EventHandler( this.menuItem_MasterFb_Open_Click );
			//
			// toolStripSeparator_MasterFb1
			//
			resources.ApplyResources( this.toolStripSeparator_MasterFb1, "toolStripSeparator_MasterFb1" );
			this.toolStripSeparator_MasterFb1.Name = "toolStripSeparator_MasterFb1";
			//
			// menuItem_MasterFb_Save
			//
			resources.ApplyResources( this.menuItem_MasterFb_Save, "menuItem_MasterFb_Save" );
			this.menuItem_MasterFb_Save.Name = "menuItem_MasterFb_Save";
			this.menuItem_MasterFb_Save.Click += new System.EventHandler( this.menuItem_MasterFb_Save_Click );
			//
			// toolStripSeparator_MasterFb2
			//
			resources.ApplyResources( this.toolStripSeparator_MasterFb2, "toolStripSeparator_MasterFb2" );
			this.toolStripSeparator_MasterFb2.Name = "toolStripSeparator_MasterFb2";
			//
			// menuItem_MasterFb_Cut
			//
			resources.ApplyResources( this.menuItem_MasterFb_Cut, "menuItem_MasterFb_Cut" );
			this.menuItem_MasterFb_Cut.Name = "menuItem_MasterFb_Cut";
			this.menuItem_MasterFb_Cut.Click += new System.EventHandler( this.menuItem_MasterFb_Cut_Click );
			//
			// menuItem_MasterFb_Copy
			//
			resources.ApplyResources( this.menuItem_MasterFb_Copy, "menuItem_MasterFb_Copy" );
			this.menuItem_MasterFb_Copy.Name = "menuItem_MasterFb_Copy";
			this.menuItem_MasterFb_Copy.Click += new System.EventHandler( this.menuItem_MasterFb_Copy_Click );
			//
			// menuItem_MasterFb_Delete
			//
			resources.ApplyResources( this.menuItem_MasterFb_Delete, "menuItem_MasterFb_Delete" );
			this.menuItem_MasterFb_Delete.Name = "menuItem_MasterFb_Delete";
			this.menuItem_MasterFb_Delete.Click += new System.EventHandler( this.menuItem_MasterFb_Delete_Click );
			//
			// toolStripSeparator_MasterFb3
			//
			resources.ApplyResources( this.toolStripSeparator_MasterFb3, "toolStripSeparator_MasterFb3" );
			this.toolStripSeparator_MasterFb3.Name = "toolStripSeparator_MasterFb3";
			//
			// menuItem_MasterFb_Lock
			//
			resources.ApplyResources( this.menuItem_MasterFb_Lock, "menuItem_MasterFb_Lock" );
			this.menuItem_MasterFb_Lock.Name = "menuItem_MasterFb_Lock";
			this.menuItem_MasterFb_Lock.Click += new System.EventHandler( this.menuItem_MasterFb_Lock_Click );
			//
			// menuItem_MasterFb_Unlock
			//
			resources.ApplyResources( this.menuItem_MasterFb_Unlock, "menuItem_MasterFb_Unlock" );
			this.menuItem_MasterFb_Unlock.Name = "menuItem_MasterFb_Unlock";
			this.menuItem_MasterFb_Unlock.Click += new System.EventHandler( this.menuItem_MasterFb_Unlock_Click );
			//
			// menuItem_MasterFb_Export
			//
			resources.ApplyResources( this.menuItem_MasterFb_Export, "menuItem_MasterFb_Export" );
			this.menuItem_MasterFb_Export.Name = "menuItem_MasterFb_Export";
			this.menuItem_MasterFb_Export.Click += new System.EventHandler( this.menuItem_MasterFb_Export_Click );
			//
			// toolStripSeparator_MasterFb4
			//
			resources.ApplyResources( this.toolStripSeparator_MasterFb4, "toolStripSeparator_MasterFb4" );
			this.toolStripSeparator_MasterFb4.Name = "toolStripSeparator_MasterFb4";
			//
			// toolStripSeparator_MasterFb5
			//
			resources.ApplyResources( this.toolStripSeparator_MasterFb5, "toolStripSeparator_MasterFb5" );
			this.toolStripSeparator_MasterFb5.Name = "toolStripSeparator_MasterFb5";
			//
			// menuItem_MasterFb_Property
			//
			resources.ApplyResources( this.menuItem_MasterFb_Property, "menuItem_MasterFb_Property" );
			this.menuItem_MasterFb_Property.Name = "menuItem_MasterFb_Property";
			this.menuItem_MasterFb_Property.Click += new System.EventHandler( this.menuItem_MasterFb_Property_Click );
			//
			// contextMenuStrip_MasterFbRoot
			//
			resources.ApplyResources( this.contextMenuStrip_MasterFbRoot, "contextMenuStrip_MasterFbRoot" );
			this.contextMenuStrip_MasterFbRoot.ImageScalingSize = new System.Drawing.Size( 20, 20 );
            this.contextMenuStrip_MasterFbRoot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItem_MasterFbRoot_New, this.toolStripSeparator_MasterFbRoot1, this.menuItem_MasterFbRoot_Paste, this.toolStripSeparator_MasterFbRoot2, this.menuItem_MasterFbRoot_SelectModeStart, this.menuItem_MasterFbRoot_SelectModeStop, this.toolStripSeparator_MasterFbRoot3, this.menuItem_MasterFbRoot_Import });
			this.contextMenuStrip_MasterFbRoot.Name = "contextMenuStrip_MasterFbRoot";
			this.contextMenuStrip_MasterFbRoot.Opening += new System.ComponentModel.CancelEventHandler( this.contextMenuStrip_MasterFbRoot_Opening );
			//
			// menuItem_MasterFbRoot_New
			//
			resources.ApplyResources( this.menuItem_MasterFbRoot_New, "menuItem_MasterFbRoot_New" );
			this.menuItem_MasterFbRoot_New.Name = "menuItem_MasterFbRoot_New";
			this.menuItem_MasterFbRoot_New.Click += new System.EventHandler( this.menuItem_MasterFbRoot_New_Click );
			//
			// toolStripSeparator_MasterFbRoot1
			//
			resources.ApplyResources( this.toolStripSeparator_MasterFbRoot1, "toolStripSeparator_MasterFbRoot1" );
			this.toolStripSeparator_MasterFbRoot1.Name = "toolStripSeparator_MasterFbRoot1";
			//
			// menuItem_MasterFbRoot_Paste
			//
			resources.ApplyResources( this.menuItem_MasterFbRoot_Paste, "menuItem_MasterFbRoot_Paste" );
			this.menuItem_MasterFbRoot_Paste.Name = "menuItem_MasterFbRoot_Paste";
			this.menuItem_MasterFbRoot_Paste.Click += new System.EventHandler( this.menuItem_MasterFbRoot_Paste_Click );
			//
			// toolStripSeparator_MasterFbRoot2
			//
			resources.ApplyResources( this.toolStripSeparator_MasterFbRoot2, "toolStripSeparator_MasterFbRoot2" );
			this.toolStripSeparator_MasterFbRoot2.Name = "toolStripSeparator_MasterFbRoot2";
			//
			// menuItem_MasterFbRoot_SelectModeStart
			//
			resources.ApplyResources( this.menuItem_MasterFbRoot_SelectModeStart, "menuItem_MasterFbRoot_SelectModeStart" );
			this.menuItem_MasterFbRoot_SelectModeStart.Name = "menuItem_MasterFbRoot_SelectModeStart";
			this.menuItem_MasterFbRoot_SelectModeStart.Click += new System.EventHandler( this.menuItem_MasterFbRoot_SelectModeStart_Click );
			//
			// menuItem_MasterFbRoot_SelectModeStop
			//
			resources.ApplyResources( this.menuItem_MasterFbRoot_SelectModeStop, "menuItem_MasterFbRoot_SelectModeStop" );
			this.menuItem_MasterFbRoot_SelectModeStop.Name = "menuItem_MasterFbRoot_SelectModeStop";
			this.menuItem_MasterFbRoot_SelectModeStop.Click += new System.EventHandler( this.menuItem_MasterFbRoot_SelectModeStop_Click );
			//
			// toolStripSeparator_MasterFbRoot3
			//
			resources.ApplyResources( this.toolStripSeparator_MasterFbRoot3, "toolStripSeparator_MasterFbRoot3" );
			this.toolStripSeparator_MasterFbRoot3.Name = "toolStripSeparator_MasterFbRoot3";
			//
			// menuItem_MasterFbRoot_Import
			//
			resources.ApplyResources( this.menuItem_MasterFbRoot_Import, "menuItem_MasterFbRoot_Import" );
			this.menuItem_MasterFbRoot_Import.Name = "menuItem_MasterFbRoot_Import";
			this.menuItem_MasterFbRoot_Import.Click += new System.EventHandler( this.menuItem_MasterFbRoot_Import_Click );
			//
			// CustomizableLogicTreeView
			//
			resources.ApplyResources( this, "$this" );
			this.ImageList = this.imageList;
			this.LineColor = System.Drawing.Color.Black;
			this.ShowRootLines = false;
			this.contextMenuStrip_ProgramMain.ResumeLayout(false);
			this.contextMenuStrip_Program.ResumeLayout(false);
			this.contextMenuStrip_LocalFb.ResumeLayout(false);
			this.contextMenuStrip_Project.ResumeLayout(false);
			this.contextMenuStrip_MasterFb.ResumeLayout(false);
			this.contextMenuStrip_MasterFbRoot.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
