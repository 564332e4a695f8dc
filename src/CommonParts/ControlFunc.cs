using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WrapProject;

namespace CommonParts
{
	/// <summary>
	/// Helpers for controls, forms and tree nodes.
	/// </summary>
	public static class ControlFunc
	{
		/// <summary>
		/// Finds the innermost active control of a container (optionally the innermost one of the given type).
		/// </summary>
		public static Control FindActiveControl(ContainerControl container, Type type)
		{
			Control found = null;
			Control active = (container != null) ? container.ActiveControl : null;
			while (active != null)
			{
				if (type == null || type.IsInstanceOfType(active))
				{
					found = active;
				}
				ContainerControl inner = active as ContainerControl;
				if (inner == null || inner.ActiveControl == null || inner.ActiveControl == active)
				{
					break;
				}
				active = inner.ActiveControl;
			}
			return found;
		}

		/// <summary>
		/// Finds a child control by name.
		/// </summary>
		public static T FindControl<T>(Control parent, string strName, bool bSearchAllChildren) where T : Control
		{
			if (parent == null)
			{
				return null;
			}
			foreach (Control c in parent.Controls.Find(strName, bSearchAllChildren))
			{
				if (c is T)
				{
					return (T)c;
				}
			}
			return null;
		}

		/// <summary>
		/// Gives the focus to the first of the controls that can take it.
		/// </summary>
		public static void Focus(params Control[] controls)
		{
			if (controls == null)
			{
				return;
			}
			foreach (Control control in controls)
			{
				if (control != null && control.CanFocus)
				{
					control.Focus();
					return;
				}
			}
			foreach (Control control in controls)
			{
				if (control != null && control.CanSelect)
				{
					control.Select();
					return;
				}
			}
		}

		/// <summary>
		/// Gives the focus to a control and selects its whole text.
		/// </summary>
		public static void SetFocus(Control control)
		{
			if (control == null)
			{
				return;
			}
			control.Focus();
			if (control is TextBoxBase)
			{
				(control as TextBoxBase).SelectAll();
			}
			else if (control is UpDownBase)
			{
				(control as UpDownBase).Select();
				if (control is NumericUpDown)
				{
					NumericUpDown nud = control as NumericUpDown;
					nud.Select(0, nud.Text.Length);
				}
			}
		}

		/// <summary>
		/// True when the text of the text box is within its MaxLength.
		/// </summary>
		public static bool IsInnerLength(TextBoxBase textBox)
		{
			if (textBox == null)
			{
				return true;
			}
			return textBox.Text.Length <= textBox.MaxLength;
		}

		/// <summary>
		/// Selects an item of a combo box when the index is in range.
		/// </summary>
		public static void SelectItemSafety(ComboBox comboBox, int nIndex)
		{
			if (comboBox == null)
			{
				return;
			}
			if (0 <= nIndex && nIndex < comboBox.Items.Count)
			{
				comboBox.SelectedIndex = nIndex;
			}
			else if (comboBox.Items.Count > 0)
			{
				comboBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Replaces the background image of a control, disposing of the old one.
		/// </summary>
		public static void SwapImage(Control control, Image newImage)
		{
			if (control == null)
			{
				return;
			}
			Image old = control.BackgroundImage;
			control.BackgroundImage = newImage;
			if (old != null && !object.ReferenceEquals(old, newImage))
			{
				old.Dispose();
			}
		}

		/// <summary>
		/// Child nodes of the given type (all descendants, or the direct children only).
		/// </summary>
		public static List<T> GetChildNodeList<T>(TreeNode node, VgxTreeNodeSearchMethod eMethod = VgxTreeNodeSearchMethod.AllNodes) where T : TreeNode
		{
			List<T> list = new List<T>();
			if (node != null)
			{
				CollectChildNodes(node.Nodes, eMethod, list);
			}
			return list;
		}

		/// <summary>
		/// Child nodes of the given type in a tree view.
		/// </summary>
		public static List<T> GetChildNodeList<T>(TreeView treeView, VgxTreeNodeSearchMethod eMethod = VgxTreeNodeSearchMethod.AllNodes) where T : TreeNode
		{
			List<T> list = new List<T>();
			if (treeView != null)
			{
				CollectChildNodes(treeView.Nodes, eMethod, list);
			}
			return list;
		}

		private static void CollectChildNodes<T>(TreeNodeCollection nodes, VgxTreeNodeSearchMethod eMethod, List<T> list) where T : TreeNode
		{
			foreach (TreeNode child in nodes)
			{
				if (child is T)
				{
					list.Add((T)child);
				}
				if (eMethod == VgxTreeNodeSearchMethod.AllNodes)
				{
					CollectChildNodes(child.Nodes, eMethod, list);
				}
			}
		}

		/// <summary>
		/// The open forms of the given type.
		/// </summary>
		public static List<T> GetOpenFormList<T>() where T : Form
		{
			List<T> list = new List<T>();
			foreach (Form form in Application.OpenForms)
			{
				if (form is T)
				{
					list.Add((T)form);
				}
			}
			return list;
		}
	}
}
