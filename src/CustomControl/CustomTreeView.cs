using System;
using System.Windows.Forms;

namespace CustomControl
{
	/// <summary>
	/// ツリービューの拡張用アイテム
	/// </summary>
	public class ExtensionTreeNode : TreeNode
	{
		/// <summary>
		/// 文字列変更イベント
		/// </summary>
		public new event EventHandler TextChanged = null;

		/// <summary>
		/// テキスト
		/// </summary>
		public new string Text
		{
			get { return base.Text;}
			// Only assignment through this type raises the event; setting TreeNode.Text through a
			// base reference does not.
			set { base.Text = value; OnTextChanged(new EventArgs()); }
		}

		/// <summary>
		/// アイテム選択
		/// </summary>
		public new void Select()
		{
			// A node not yet in a tree is ignored.
			if(TreeView != null) {
				TreeView.SelectedNode = this;
			}
		}

		/// <summary>
		/// テキスト変更
		/// </summary>
		/// <param name="e">イベント引数</param>
		protected virtual void OnTextChanged(EventArgs e)
		{
			if(TextChanged != null) {
				TextChanged(this, e);
			}
		}

		/// <summary>
		/// 展開後
		/// </summary>
		/// <param name="e">TreeViewEvent</param>
		public virtual void OnAfterExpand(TreeViewEventArgs e)
		{
		}

		/// <summary>
		/// 折りたたみ後
		/// </summary>
		/// <param name="e">TreeViewEvent</param>
		public virtual void OnAfterCollapse(TreeViewEventArgs e)
		{
		}

		/// <summary>
		/// 展開前
		/// </summary>
		/// <param name="e">TreeViewCancelEvent</param>
		public virtual void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
		}

		/// <summary>
		/// 折りたたみ前
		/// </summary>
		/// <param name="e">TreeViewCancelEvent</param>
		public virtual void OnBeforeCollapse(TreeViewCancelEventArgs e)
		{
		}
	}

	/// <summary>
	/// ツリービューの拡張クラス
	/// </summary>
	public class ExtensionTreeView : TreeView
	{
		/// <summary>
		/// 展開後
		/// </summary>
		/// <param name="e">TreeViewEvent</param>
		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			// The node gets the event before the view's handlers; plain TreeNode items are passed
			// by.
			ExtensionTreeNode node = e.Node as ExtensionTreeNode;
			if(node != null) {
				node.OnAfterExpand(e);
			}

			base.OnAfterExpand(e);
		}

		/// <summary>
		/// 折りたたみ後
		/// </summary>
		/// <param name="e">TreeViewEvent</param>
		protected override void OnAfterCollapse(TreeViewEventArgs e)
		{
			ExtensionTreeNode node = e.Node as ExtensionTreeNode;
			if(node != null) {
				node.OnAfterCollapse(e);
			}

			base.OnAfterCollapse(e);
		}

		/// <summary>
		/// 展開前
		/// </summary>
		/// <param name="e">TreeViewCancelEvent</param>
		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			// Setting e.Cancel in the node's hook is seen by the base call and by its handlers.
			ExtensionTreeNode node = e.Node as ExtensionTreeNode;
			if(node != null) {
				node.OnBeforeExpand(e);
			}

			base.OnBeforeExpand(e);
		}

		/// <summary>
		/// 折りたたみ前
		/// </summary>
		/// <param name="e">TreeViewCancelEvent</param>
		protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
		{
			ExtensionTreeNode node = e.Node as ExtensionTreeNode;
			if(node != null) {
				node.OnBeforeCollapse(e);
			}

			base.OnBeforeCollapse(e);
		}
	}
}
