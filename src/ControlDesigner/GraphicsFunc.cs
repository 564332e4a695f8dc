using System.Drawing;

namespace ControlDesigner
{
	public static class GraphicsFunc
	{
		/// <summary>
		/// グリッド線を引く
		/// </summary>
		/// <param name="graphics">描画対象</param>
		/// <param name="nWidth">キャンバスの横サイズ</param>
		/// <param name="nHeight">キャンバスの縦サイズ</param>
		/// <param name="nInterval">グリッド線の間隔</param>
		/// <param name="pen">グリッドペン</param>
		/// <param name="topleft">表示範囲の左端</param>
		/// <param name="bottmright">表示範囲の右端</param>
		public static void DrawGridLine(Graphics graphics, int nWidth, int nHeight, int nInterval, Pen pen, Point topleft, Point bottmright)
		{
			// A non-positive interval would loop forever, so nothing is drawn.
			if(nInterval <= 0) { return; }

			// 間隔指定で縦線
			for(int x=nInterval; x<=nWidth; x+=nInterval) {
				// Lines outside the visible range are skipped, and each line spans only the
				// visible part.
				if(x < topleft.X || x > bottmright.X) { continue; }
				graphics.DrawLine(pen, x, topleft.Y, x, bottmright.Y);
			}

			// 間隔指定で横線
			for(int y=nInterval; y<=nHeight; y+=nInterval) {
				if(y < topleft.Y || y > bottmright.Y) { continue; }
				graphics.DrawLine(pen, topleft.X, y, bottmright.X, y);
			}
		}

		/// <summary>
		/// グリッド線を引く
		/// </summary>
		/// <param name="graphics">描画対象</param>
		/// <param name="nWidth">キャンバスの横サイズ</param>
		/// <param name="nHeight">キャンバスの縦サイズ</param>
		/// <param name="nInterval">グリッド線の間隔</param>
		/// <param name="pen">グリッドペン</param>
		public static void DrawGridLine(Graphics graphics, int nWidth, int nHeight, int nInterval, Pen pen)
		{
			DrawGridLine(graphics, nWidth, nHeight, nInterval, pen, Point.Empty, new Point(nWidth, nHeight));
		}

		/// <summary>
		/// グリッド線を引く<para/>
		/// 引数で線作ります
		/// </summary>
		/// <param name="graphics">描画対象</param>
		/// <param name="nWidth">キャンバスの横サイズ</param>
		/// <param name="nHeight">キャンバスの縦サイズ</param>
		/// <param name="nInterval">グリッド線の間隔</param>
		/// <param name="stLineColor">グリッド線の色</param>
		/// <param name="eLineStyle">グリッド線のスタイル</param>
		/// <param name="nLineWidth">グリッド線の太さ</param>
		/// <param name="topleft">表示範囲の左端</param>
		/// <param name="bottmright">表示範囲の右端</param>
		public static void DrawGridLine(Graphics graphics, int nWidth, int nHeight, int nInterval, Color stLineColor, System.Drawing.Drawing2D.DashStyle eLineStyle, int nLineWidth, Point topleft, Point bottmright)
		{
			// The pen lives only for this call.
			using(Pen gridPen = new Pen(stLineColor)) {
				gridPen.DashStyle = eLineStyle;
				gridPen.Width = nLineWidth;

				DrawGridLine(graphics, nWidth, nHeight, nInterval, gridPen, topleft, bottmright);
			}
		}

		/// <summary>
		/// グリッド線を引く<para/>
		/// 引数で線作ります
		/// </summary>
		/// <param name="graphics">描画対象</param>
		/// <param name="nWidth">キャンバスの横サイズ</param>
		/// <param name="nHeight">キャンバスの縦サイズ</param>
		/// <param name="nInterval">グリッド線の間隔</param>
		/// <param name="stLineColor">グリッド線の色</param>
		/// <param name="eLineStyle">グリッド線のスタイル</param>
		/// <param name="nLineWidth">グリッド線の太さ</param>
		public static void DrawGridLine(Graphics graphics, int nWidth, int nHeight, int nInterval, Color stLineColor, System.Drawing.Drawing2D.DashStyle eLineStyle, int nLineWidth)
		{
			DrawGridLine(graphics, nWidth, nHeight, nInterval, stLineColor, eLineStyle, nLineWidth, Point.Empty, new Point(nWidth, nHeight));
		}

		/// <summary>
		/// 4点よりRectangle型作る
		/// </summary>
		/// <param name="nPointX1">点1のX座標</param>
		/// <param name="nPointY1">点1のY座標</param>
		/// <param name="nPointX2">点2のX座標</param>
		/// <param name="nPointY2">点2のY座標</param>
		/// <returns>Rectangle型</returns>
		public static Rectangle ToRectangle(int nPointX1, int nPointY1, int nPointX2, int nPointY2)
		{
			// The names swap axes: sX and eX hold Y values, sY and eY hold X values; the result is
			// still left = min X, top = min Y.
			int sX = nPointY1 < nPointY2 ? nPointY1 : nPointY2;
			int sY = nPointX1 < nPointX2 ? nPointX1 : nPointX2;
			int eX = nPointY1 > nPointY2 ? nPointY1 : nPointY2;
			int eY = nPointX1 > nPointX2 ? nPointX1 : nPointX2;

			// Width and height are the absolute differences, never negative.
			return new Rectangle(sY, sX, eY - sY, eX - sX);
		}

		/// <summary>
		/// 2点よりRectangle型作る
		/// </summary>
		/// <param name="stPoint1">始点</param>
		/// <param name="stPoint2">終点</param>
		/// <returns>Rectangle型</returns>
		public static Rectangle ToRectangle(Point stPoint1, Point stPoint2)
		{
			return ToRectangle(stPoint1.X, stPoint1.Y, stPoint2.X, stPoint2.Y);
		}

		/// <summary>
		/// 矩形から範囲選択線引く
		/// </summary>
		/// <param name="graphics">描画対象</param>
		/// <param name="stStartPoint">選択開始座標</param>
		/// <param name="stEndPoint">選択終了座標</param>
		/// <param name="pen">で描く</param>
		public static void DrawBox(Graphics graphics, Point stStartPoint, Point stEndPoint, Pen pen)
		{
			// DrawRectangle is one pixel larger than the rectangle on the right and bottom.
			graphics.DrawRectangle(pen, ToRectangle(stStartPoint, stEndPoint));
		}

		/// <summary>
		/// 矩形から範囲選択線引く
		/// </summary>
		/// <param name="graphics">描画対象</param>
		/// <param name="stStartPoint">選択開始座標</param>
		/// <param name="stEndPoint">選択終了座標</param>
		/// <param name="stLineColor">線色</param>
		/// <param name="eLineStyle">線スタイル</param>
		/// <param name="nLineWidth">線太さ</param>
		public static void DrawBox(Graphics graphics, Point stStartPoint, Point stEndPoint, Color stLineColor, System.Drawing.Drawing2D.DashStyle eLineStyle, int nLineWidth)
		{
			using(Pen gridPen = new Pen(stLineColor)) {
				gridPen.DashStyle = eLineStyle;
				gridPen.Width = nLineWidth;

				DrawBox(graphics, stStartPoint, stEndPoint, gridPen);
			}
		}
	}
}
