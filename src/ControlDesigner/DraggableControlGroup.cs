using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ControlDesigner
{
	/// <summary>
	/// A group of draggable controls on one parent: the selected ones (MultipleMove) move together.
	/// </summary>
	public class DraggableControlGroup
	{
		private readonly List<DraggableControl> m_list = new List<DraggableControl>();
		private Control m_parent;
		private Rectangle m_rcMovable = Rectangle.Empty;

		public DraggableControlGroup(Control parent)
		{
			m_parent = parent;
		}

		/// <summary>The control the members move on.</summary>
		public Control DraggableParent
		{
			get { return m_parent; }
			set { m_parent = value; }
		}

		/// <summary>The range the members may move in; empty means the client area of the parent.</summary>
		public Rectangle MovableRange
		{
			get
			{
				if (!m_rcMovable.IsEmpty || m_parent == null)
				{
					return m_rcMovable;
				}
				return new Rectangle(Point.Empty, m_parent.ClientSize);
			}
			set { m_rcMovable = value; }
		}

		public List<DraggableControl> Members
		{
			get { return m_list; }
		}

		public void Add(DraggableControl control)
		{
			if (control == null || m_list.Contains(control))
			{
				return;
			}
			m_list.Add(control);
			control.Group = this;
		}

		public void Remove(DraggableControl control)
		{
			if (control == null)
			{
				return;
			}
			m_list.Remove(control);
			if (control.Group == this)
			{
				control.Group = null;
			}
		}

		public void Clear()
		{
			foreach (DraggableControl control in m_list.ToArray())
			{
				Remove(control);
			}
		}

		private List<DraggableControl> GetMultipleMoveList()
		{
			List<DraggableControl> list = new List<DraggableControl>();
			foreach (DraggableControl control in m_list)
			{
				if (control.Control != null && control.MultipleMove && !control.Locked)
				{
					list.Add(control);
				}
			}
			return list;
		}

		/// <summary>True when more than one member is to move together.</summary>
		public bool CanMultipleMove()
		{
			return GetMultipleMoveList().Count > 1;
		}

		/// <summary>Moves every member marked for multiple move by the same step, clamped so that all stay in range.</summary>
		public void MulipleMove(ref int nMoveX, ref int nMoveY)
		{
			List<DraggableControl> list = GetMultipleMoveList();
			Rectangle rcMovable = MovableRange;
			if (!rcMovable.IsEmpty)
			{
				foreach (DraggableControl control in list)
				{
					control.OnAdjustMove(rcMovable, ref nMoveX, ref nMoveY, true);
				}
			}
			foreach (DraggableControl control in list)
			{
				int x = nMoveX;
				int y = nMoveY;
				control.Move(Rectangle.Empty, ref x, ref y, true);
			}
		}
	}
}
