using System;
using System.Windows.Forms;

namespace CommonParts
{
	/// <summary>
	/// Shows the wait cursor while the object lives (use with using).
	/// </summary>
	public class WaitCursor : IDisposable
	{
		private readonly Cursor m_oldCursor;
		private bool m_bDisposed = false;

		public WaitCursor()
		{
			m_oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
		}

		public void Dispose()
		{
			if (m_bDisposed)
			{
				return;
			}
			m_bDisposed = true;
			Cursor.Current = (m_oldCursor != null) ? m_oldCursor : Cursors.Default;
		}
	}
}
