/*
 * Lets a wrapped WinForms control be dragged with the left mouse button, moving it by the cursor's
 * offset from the point where it was grabbed. Mouse-down starts a drag and captures the mouse;
 * each mouse-move with the button still held runs OnDragDrop; mouse-up, or a move without the
 * button, ends the drag. Each step goes either to the group, when it allows moving several
 * controls together, or to Move, which clamps the step to the group's movable range. Shift pins
 * one axis, and Ctrl copies the canvas selection once per drag and hands the drag over to the
 * pasted copy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ALRIRIO;

namespace ControlDesigner
{
	/// <summary>
	/// ドラッグ移動可能な汎用コントロールクラス
	/// </summary>
	public class DraggableControl : AppendixControl
	{
		// ドラッグ移動グループ
		private DraggableControlGroup m_group = null;

		// 一緒に移動するか
		private bool m_bMultipleMove = false;

		// ドラッグ中か
		private bool m_bDragging = false;

		// 移動を禁止するか
		private bool m_bLocked = false;

		// ドラッグ開始位置
		private Point m_pointDragStart = Point.Empty;

		// 座標
		private Point m_cursorPointDragStart = Point.Empty;
		/// <summary>
		/// Holds the control's top-left in its parent at drag start, while the cursor field above
		/// holds screen coordinates. Shift axis-locking and copy detection measure from these two,
		/// not from the per-event position.
		/// </summary>
		private Point m_controlPointDragStart = Point.Empty;

        // Ctrlキーによるコピードラッグ中か
        private static bool isCopyDrag = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="control">制御コントロール</param>
        public DraggableControl(Control control)
			: base(control)
		{
			/// マウス操作設定
			Control.MouseDown += new MouseEventHandler(Control_MouseDown);
			Control.MouseMove += new MouseEventHandler(Control_MouseMove);
			Control.MouseUp += new MouseEventHandler(Control_MouseUp);

		}

		/// <summary>
		/// ドラッグ移動グループ
		/// </summary>
		public DraggableControlGroup Group
		{
			get { return m_group; }
			set { m_group = value; }
		}

		/// <summary>
		/// ドラッグ開始座標
		/// </summary>
		public Point DragStartPoint
		{
			// This is the grab point in the control's client coordinates, set by StartDrag.
			get { return m_pointDragStart; }
		}

		/// <summary>
		/// 一緒に移動するか
		/// </summary>
		public virtual bool MultipleMove
		{
			set { m_bMultipleMove = value; }
			get { return m_bMultipleMove; }
		}

		/// <summary>
		/// 移動を禁止するか
		/// </summary>
		public virtual bool Locked
		{
			set { m_bLocked = value; }
			get { return m_bLocked; }
		}

		/// <summary>
		/// 移動可能な領域
		/// </summary>
		protected Rectangle MovableRange
		{
			get
			{
				// Without a group the range is Rectangle.Empty, which makes Move skip clamping
				// entirely.
				if(m_group == null) {
					return Rectangle.Empty;
				}
				return m_group.MovableRange;
			}
		}

		/// <summary>
		/// 移動処理
		/// </summary>
		/// <param name="rcMovable">移動可能領域</param>
		/// <param name="nMoveX">移動量 X</param>
		/// <param name="nMoveY">移動量 Y</param>
		/// <param name="bMultipleMove">グループ化してます</param>
		public virtual void Move(Rectangle rcMovable, ref int nMoveX, ref int nMoveY, bool bMultipleMove)
		{
			/// 移動処理のカスタマイズ
			if(rcMovable.IsEmpty == false) {
				// Only a non-empty range is enforced. Derived classes can override OnAdjustMove to
				// change the clamp, and the ref arguments carry the corrected deltas back to the
				// caller.
				OnAdjustMove(rcMovable, ref nMoveX, ref nMoveY, bMultipleMove);
			}

			// Because the deltas are ref, the caller sees the amount actually applied after
			// adjustment.
			Control.Location = new Point(Control.Left + nMoveX, Control.Top + nMoveY);
		}

		/// <summary>
		/// 移動処理のカスタマイズできるように
		/// </summary>
		/// <param name="rcMovable">移動可能領域</param>
		/// <param name="nMoveX">移動量 X</param>
		/// <param name="nMoveY">移動量 Y</param>
		/// <param name="bMultipleMove">グループ化してます</param>
		public virtual void OnAdjustMove(Rectangle rcMovable, ref int nMoveX, ref int nMoveY, bool bMultipleMove)
		{
			// 範囲チェック
			bool bOverL = Control.Left + nMoveX < rcMovable.Left;
			bool bOverR = Control.Right + nMoveX > rcMovable.Right;
			// With range Left 0 and Right 100, a control at Left 80 and Right 95 with nMoveX 10
			// would reach Right 105, so nMoveX becomes 100 - 95 = 5 and the control stops flush
			// with the edge. Overshooting both sides happens only when the control is wider than
			// the range, and then it does not move on that axis.
			if(bOverL && bOverR) {
				nMoveX = 0;
			} else if(bOverL) {
				nMoveX = rcMovable.Left - Control.Left;
			} else if(bOverR) {
				nMoveX = rcMovable.Right - Control.Right;
			}
			// The vertical axis follows the same rule, using Top and Bottom.
			bool bOverT = Control.Top + nMoveY < rcMovable.Top;
			bool bOverB = Control.Bottom + nMoveY > rcMovable.Bottom;
			if(bOverT && bOverB) {
				nMoveY = 0;
			} else if(bOverT) {
				nMoveY = rcMovable.Top - Control.Top;
			} else if(bOverB) {
				nMoveY = rcMovable.Bottom - Control.Bottom;
			}
		}

		/// <summary>
		/// 後始末
		/// </summary>
		public override void Dispose()
		{
			/// マウス操作解除
			try { Control.MouseDown -= new MouseEventHandler(Control_MouseDown); } catch { }
			try { Control.MouseMove -= new MouseEventHandler(Control_MouseMove); } catch { }
			try { Control.MouseUp -= new MouseEventHandler(Control_MouseUp); } catch { }

			// The group reference is dropped only after the mouse handlers are unhooked, so no
			// late event reaches a null group.
			m_group = null;

			base.Dispose();
		}

		/// <summary>
		/// 移動したかチェック
		/// </summary>
		/// <param name="nMoveX">移動量 X</param>
		/// <param name="nMoveY">移動量 Y</param>
		public static bool IsMoved(int nMoveX, int nMoveY)
		{
			// OnDragDrop calls this with cursor distances to tell whether the cursor has left its
			// start point at all.
			return(nMoveX != 0 || nMoveY != 0);
		}

		/// <summary>
		/// ドラッグ移動開始
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">マウス押下情報</param>
		protected virtual void OnDragStart(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// ドラッグ移動中
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">マウス押下情報</param>
		protected virtual void OnDragDrop(object sender, MouseEventArgs e)
		{
			// e is in client coordinates, and the control itself moves with the drag, so the
			// offset from the grab point is the step. Grabbed at (10,5) with the event at (14,5),
			// moveX is 4, and after the move the grab point sits under the cursor again.
			int moveX = e.X - m_pointDragStart.X;
			int moveY = e.Y - m_pointDragStart.Y;

			/// ドラッグ補正
			int dragww = Math.Abs(Cursor.Position.X - m_cursorPointDragStart.X);
			// These distances come from screen positions, so the control's own movement during the
			// drag does not affect them.
			int dragdd = Math.Abs(Cursor.Position.Y - m_cursorPointDragStart.Y);

			// With Shift held, if the horizontal cursor distance is no larger than the vertical
			// one, moveX is set to bring Left back to its start X, so only vertical movement
			// remains. Otherwise Top is pinned instead. For example, start Left 50 and current
			// Left 53 give moveX -3.
			if( (Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
				// 水平
				if(dragww <= dragdd) {
					moveX = m_controlPointDragStart.X - Control.Left;
				} else {
				// 垂直
					moveY = m_controlPointDragStart.Y - Control.Top;
				}
			}

            // isCopyDrag is static, so it is shared by every instance. It is set after the copy
            // and cleared in EndDrag, which limits the copy to once per drag and only after the
            // cursor has moved.
            if (!isCopyDrag && (Control.ModifierKeys & Keys.Control) == Keys.Control && IsMoved(dragww, dragdd) == true)
            {
                DraggableControlGroup draggableControlGroup = m_group;

                // The canvas is taken from the group's DraggableParent. Without a group, or with
                // another parent type, the list is empty, and the control just moves and returns.
                CustomizableLogicCanvasControl logicCanvasControl = (draggableControlGroup != null) ? draggableControlGroup.DraggableParent as CustomizableLogicCanvasControl : null;

                List<CustomizableLogicSymbolControl> selectControlList = (logicCanvasControl != null) ? logicCanvasControl.GetSelectedSymbolList() : new List<CustomizableLogicSymbolControl>();

                // The minimum X and minimum Y are found separately over selected symbols that have
                // Draggable, so the paste point need not be any one symbol's location. For
                // example, symbols at (40,90) and (70,20) give (40,20).
                Point minSymbolPoint = new Point(int.MaxValue, int.MaxValue);

                if (selectControlList.Count == 0)
                {
                    Move(MovableRange, ref moveX, ref moveY, false);
                    return;
                }

                foreach (CustomizableLogicSymbolControl symbol in selectControlList)
                {
                    CustomizableLogicDraggableSymbol symbolDraggable =
                        symbol.Draggable;

                    if (null != symbolDraggable)
                    {
                        if (symbol.Location.X < minSymbolPoint.X)
                        {
                            minSymbolPoint.X = symbol.Location.X;
                        }
                    }

                    if (null != symbolDraggable)
                    {
                        if (symbol.Location.Y < minSymbolPoint.Y)
                        {
                            minSymbolPoint.Y = symbol.Location.Y;
                        }
                    }
                }

                // The clipboard is cleared before Copy and again after Paste, so only this
                // selection is pasted and nothing is left behind.
                logicCanvasControl.ClipClear();
                logicCanvasControl.Copy();
                logicCanvasControl.Paste(minSymbolPoint);
                logicCanvasControl.ClipClear();

                // This ends the current drag and releases capture before the originals are
                // deselected.
                EndDrag(sender, e);

                foreach (CustomizableLogicSymbolControl symbol in selectControlList)
                {
                    symbol.Selected = false;
                }

                // The selection is read again after Paste. The symbol placed exactly at this
                // control's location receives the current event as a mouse-down, so the drag
                // continues on the copy.
                selectControlList = logicCanvasControl.GetSelectedSymbolList();

                foreach(CustomizableLogicSymbolControl symbolControl in selectControlList)
                {
                    CustomizableLogicDraggableControl draggableControl = symbolControl.Draggable;

                    if (null != draggableControl)
                    {
                        if (symbolControl.Location.X == Control.Location.X && symbolControl.Location.Y == Control.Location.Y)
                        {
                            draggableControl.Control_MouseDown(sender, e);
                        }
                    }
                }

                // This is set after EndDrag, which clears it, so it stays set until the copy's
                // drag ends.
                isCopyDrag = true;
            }

			/// 移動処理
			if(m_group != null && m_group.CanMultipleMove() == true) {
				// 親にお任せ
				m_group.MulipleMove(ref moveX, ref moveY);

			} else {

				// 移動処理
				Move(MovableRange, ref moveX, ref moveY, false);
			}
		}

		/// <summary>
		/// ドラッグ移動終了
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">マウス押下情報</param>
		protected virtual void OnDragEnd(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// ドラッグ移動を開始する
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">マウス押下情報</param>
		private void StartDrag(object sender, MouseEventArgs e)
		{
			// The grab point is stored in the control's client coordinates, matching the
			// coordinates of later MouseMove events.
			m_pointDragStart = e.Location;

			/// ドラッグ補正用
			m_cursorPointDragStart = System.Windows.Forms.Cursor.Position;
			m_controlPointDragStart = new Point(Control.Left, Control.Top);

			/// MouseMove イベントを専有するため
			Control.Capture = true;

			// The flag is raised after capture is taken, so every MouseMove seen while dragging
			// arrives through the capture.
			m_bDragging = true;

			/// ドラッグ開始
			OnDragStart(sender, e);
		}

		/// <summary>
		/// ドラッグ移動を終了する
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">マウス押下情報</param>
		private void EndDrag(object sender, MouseEventArgs e)
		{
			m_bDragging = false;

			/// ドラッグ終了
			OnDragEnd(sender, e);

			// Capture is released only after OnDragEnd has run.
			Control.Capture = false;

            // Because the flag is static, clearing it here re-enables copy-dragging for all
            // instances.
            isCopyDrag = false;
        }

		/// <summary>
		/// マウスが押下された
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">マウス押下情報</param>
		private void Control_MouseDown(object sender, MouseEventArgs e)
		{
			// Locked prevents starting and continuing a drag, but MouseUp still ends one.
			if(m_bLocked == false) {
				/// 左クリック
				if(Control.MouseButtons == MouseButtons.Left) {
					/// ドラッグ開始
					StartDrag(sender, e);
				}
			}
		}

		/// <summary>
		/// マウスが移動した
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">マウス押下情報</param>
		private void Control_MouseMove(object sender, MouseEventArgs e)
		{
			if(m_bLocked == false) {
				
				if(m_bDragging == true) {

                    // Control.MouseButtons reads the current button state, so a release that
                    // MouseUp missed ends the drag on the next move.
                    if (Control.MouseButtons == MouseButtons.Left)
                    {
                        OnDragDrop(sender, e);
                    }
                    else
                    {
                        EndDrag(sender, e);
                    }
                }
			}
		}

		/// <summary>
		/// マウスボタンから手が離れた
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">マウス押下情報</param>
		private void Control_MouseUp(object sender, MouseEventArgs e)
		{
			// This runs on every button release, so OnDragEnd is also called after clicks that
			// never started a drag.
			EndDrag(sender, e);
		}

	}
}
