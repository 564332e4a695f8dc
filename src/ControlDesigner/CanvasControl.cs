using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ControlDesigner
{
	/// <summary>
	/// 下地になるコントロール拡張クラス
	/// </summary>
	public class CanvasControl : AppendixControl
	{
		/// <summary>
		/// 範囲選択イベント
		/// </summary>
		public class SelectRangeEventArgs
		{
			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="stStartPoint">範囲選択開始座標</param>
			/// <param name="stEndPoint">範囲選択終了座標</param>
			public SelectRangeEventArgs(Point stStartPoint, Point stEndPoint)
			{
				// Normalises the corners so that dragging up or left still gives a positive size.
				Range = GraphicsFunc.ToRectangle(stStartPoint, stEndPoint);
			}

			/// <summary>
			/// 選択範囲
			/// </summary>
			public Rectangle Range
			{
				get;
				private set;
			}
		}

		/// <summary>
		/// 表示範囲イベント
		/// </summary>
		public class VisibleRangeEventArgs
		{
			/// <summary>
			/// 左端
			/// </summary>
			public Point VisibleTopLeft { get; set; }

			/// <summary>
			/// 右端
			/// </summary>
			public Point VisibleBottomRight { get; set; }
		}

		/// <summary>
		/// 線情報
		/// </summary>
		public class LineInfo
		{
			/// <summary>
			/// コンストラクタ
			/// </summary>
			public LineInfo()
			{
				Color = Color.Black;
				Style = DashStyle.Solid;
				Width = 1;
			}

			/// <summary>
			/// 線の色
			/// </summary>
			public Color Color
			{
				get;
				set;
			}

			/// <summary>
			/// 線のスタイル
			/// </summary>
			public DashStyle Style
			{
				get;
				set;
			}

			/// <summary>
			/// 線の太さ
			/// </summary>
			public int Width
			{
				get;
				set;
			}

		}

		/// <summary>
		/// グリッド線情報
		/// </summary>
		public class GridLineInfo : LineInfo
		{
			/// <summary>
			/// コンストラクタ
			/// </summary>
			public GridLineInfo()
			{
				Style = DashStyle.Dot;
				Visible = false;
				Interval = 20;
			}

			/// <summary>
			/// グリッド線を表示するか
			/// </summary>
			public bool Visible
			{
				get;
				set;
			}

			/// <summary>
			/// グリッド間隔
			/// </summary>
			public int Interval
			{
				get;
				set;
			}

		}

		/// <summary>
		/// 範囲選択イベントハンドラ
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">矩形情報</param>
		public delegate void SelectRangeEventHandler(object sender, SelectRangeEventArgs e);

		/// <summary>
		/// 表示範囲のハンドラ
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">矩形情報</param>
		public delegate void VisibleRangeEventHandler(object sender, VisibleRangeEventArgs e);

		/// <summary>
		/// 範囲選択イベント
		/// </summary>
		public event SelectRangeEventHandler SelectRange = null;

		/// <summary>
		/// 表示範囲イベント
		/// </summary>
		public event VisibleRangeEventHandler RequestVisibleRange = null;

		/// <summary>
		/// グリッド線情報
		/// </summary>
		private GridLineInfo m_gridLine = new GridLineInfo();

		/// <summary>
		/// 選択線情報
		/// </summary>
		private LineInfo m_selectionLine = new LineInfo();

		/// <summary>
		/// 範囲選択か
		/// </summary>
		private bool m_bRangeSelection = false;

		/// <summary>
		/// 選択開始座標
		/// </summary>
		private Point m_stSelectionStartPoint = Point.Empty;

		/// <summary>
		/// 選択終了座標
		/// </summary>
		private Point m_stSelectionEndPoint = Point.Empty;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="control">制御するコントロール</param>
		public CanvasControl(Control control)
			:base(control)
		{
			/// ペイントイベント
			Control.Paint += new PaintEventHandler(Control_Paint);

			/// マウス操作設定
			Control.MouseDown += new MouseEventHandler(Control_MouseDown);
			Control.MouseMove += new MouseEventHandler(Control_MouseMove);
			Control.MouseUp += new MouseEventHandler(Control_MouseUp);
		}

		/// <summary>
		/// グリッド線情報
		/// </summary>
		public GridLineInfo GridLine
		{
			get { return m_gridLine; }
		}

		/// <summary>
		/// 選択線情報
		/// </summary>
		public LineInfo SelectionLine
		{
			get { return m_selectionLine; }
		}

		/// <summary>
		/// 表示範囲の左端
		/// </summary>
		protected virtual Point VisibleTopLeft
		{
			// Base canvas shows from the origin; subclasses may override.
			get { return Point.Empty; }
		}
		
		/// <summary>
		/// 表示範囲の右端
		/// </summary>
		public virtual Point VisibleBottomRight
		{
			get
			{
				// Control is null after Dispose.
				if(Control == null) { return Point.Empty; }

				return new Point(Control.Width, Control.Height);
			}
		}

		/// <summary>
		/// 再描画
		/// </summary>
		public void Refresh()
		{
			Control.Refresh();
		}

		/// <summary>
		/// 後始末
		/// </summary>
		public override void Dispose()
		{
			/// ペイントイベント解除
			try { Control.Paint -= new PaintEventHandler(Control_Paint); } catch { }

			/// マウス操作解除
			try { Control.MouseDown -= new MouseEventHandler(Control_MouseDown); } catch { }
			try { Control.MouseMove -= new MouseEventHandler(Control_MouseMove); } catch { }
			try { Control.MouseUp -= new MouseEventHandler(Control_MouseUp); } catch { }

			base.Dispose();
		}

		/// <summary>
		/// キャンバスを描画
		/// </summary>
		/// <param name="graphics"></param>
		private void DrawCanvas(Graphics graphics)
		{
			// 背景を描く
			graphics.Clear(Control.BackColor);

			// グリッド線
			if(m_gridLine.Visible==true) {
				// When a handler supplies the visible range, lines are clipped to it; otherwise
				// the whole control is covered.
				if(RequestVisibleRange != null) {
					VisibleRangeEventArgs v = new VisibleRangeEventArgs();
					RequestVisibleRange(this, v);
					// The args start at Point.Empty on both sides, so a handler that sets nothing
					// gives a zero range.
					GraphicsFunc.DrawGridLine(graphics, Control.Width, Control.Height, m_gridLine.Interval, m_gridLine.Color, m_gridLine.Style, m_gridLine.Width, v.VisibleTopLeft, v.VisibleBottomRight);
				} else {
					GraphicsFunc.DrawGridLine(graphics, Control.Width, Control.Height, m_gridLine.Interval, m_gridLine.Color, m_gridLine.Style, m_gridLine.Width);
				}
			}

			// 範囲選択線
			if(m_bRangeSelection == true) {
				// Drawn after the grid so the selection box stays on top.
				GraphicsFunc.DrawBox(graphics, m_stSelectionStartPoint, m_stSelectionEndPoint, m_selectionLine.Color, m_selectionLine.Style, m_selectionLine.Width);
			}
		}

		/// <summary>
		/// 範囲選択
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnSelectRange(SelectRangeEventArgs e)
		{
			if(SelectRange != null) {
				SelectRange(this, e);
			}
		}

		/// <summary>
		/// ペイントイベント
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">ペイントイベント情報</param>
		private void Control_Paint(object sender, PaintEventArgs e)
		{
			/// ちらつき防止のためダブルバッファで描画する

			BufferedGraphicsContext buffContext = new BufferedGraphicsContext();
			// A new context for each paint, disposed at once; nothing is kept between paints.
			using(buffContext)
			{
				// Only the clip rectangle is buffered, so a partial repaint does not redraw
				// outside it.
				BufferedGraphics buffGraphics = buffContext.Allocate(e.Graphics, e.ClipRectangle);
				using(buffGraphics)
				{

					// バッファに描く
					DrawCanvas(buffGraphics.Graphics);

					// 画面に描く
					buffGraphics.Render(e.Graphics);
				}
			}
		}

		/// <summary>
		/// マウスが押下された
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">マウス押下情報</param>
		private void Control_MouseDown(object sender, MouseEventArgs e)
		{
			/// 範囲選択開始
			if(m_bRangeSelection == false) {
				// Start and end begin at the same point, so a click without movement yields an
				// empty range.
				m_stSelectionStartPoint = e.Location;
				m_stSelectionEndPoint = e.Location;

				m_bRangeSelection = true;
			}
		}

		/// <summary>
		/// マウスが移動した
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">マウス押下情報</param>
		private void Control_MouseMove(object sender, MouseEventArgs e)
		{
			if(m_bRangeSelection == true) {
				m_stSelectionEndPoint = e.Location;

				// Repaints the whole control on every move while selecting.
				Refresh();
			}
		}

		/// <summary>
		/// マウスボタンから手が離れた
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">マウス押下情報</param>
		private void Control_MouseUp(object sender, MouseEventArgs e)
		{
			/// 範囲選択終了
			OnSelectRange(new SelectRangeEventArgs(m_stSelectionStartPoint, m_stSelectionEndPoint));

			m_stSelectionStartPoint = Point.Empty;
			m_stSelectionEndPoint = Point.Empty;

			m_bRangeSelection = false;

			Refresh();
		}
	}
}
