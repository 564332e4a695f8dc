using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
	/// <summary>
	/// 起動画面（スプラッシュ）: shown by MainForm while the model data is prepared at start.
	/// Laid out in code: the splash picture, or a plain panel with the program name and version
	/// when the picture is empty.
	/// </summary>
	public class Dialog_Opening : Form
	{
		private readonly PictureBox m_pictureBox;
		private readonly Label m_labelVersion;

		public Dialog_Opening()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			ControlBox = false;
			BackColor = Color.White;

			Image splash = null;
			try
			{
				splash = Properties.Resources.Splash;
			}
			catch
			{
				splash = null;
			}
			bool bHasPicture = splash != null && splash.Width > 16 && splash.Height > 16;
			ClientSize = bHasPicture ? splash.Size : new Size(400, 160);

			m_pictureBox = new PictureBox();
			m_pictureBox.Dock = DockStyle.Fill;
			m_pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
			if (bHasPicture)
			{
				m_pictureBox.Image = splash;
			}

			m_labelVersion = new Label();
			m_labelVersion.Dock = DockStyle.Bottom;
			m_labelVersion.Height = bHasPicture ? 20 : 60;
			m_labelVersion.TextAlign = ContentAlignment.MiddleCenter;
			m_labelVersion.BackColor = Color.Transparent;
			m_labelVersion.Text = bHasPicture
				? Application.ProductVersion
				: Application.ProductName + Environment.NewLine + Application.ProductVersion;

			Controls.Add(m_pictureBox);
			Controls.Add(m_labelVersion);
		}
	}
}
