/*
 * A fixed-size dialog, built entirely in code, shows the product name and version above a
 * read-only box of data versions. The product name comes from the executing assembly's product
 * attribute, falling back to Application.ProductName. GetDataInfo builds the box text: one MODELS
 * line, then one ADD-IN line for each entry of MODELS_Data.GetList.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using ALRIRIO.Class;

namespace ALRIRIO
{
	/// <summary>
	/// バージョン情報: the program name and version, the version of the model data in use and
	/// the registered add-ins. Laid out in code.
	/// </summary>
	public class Dialog_About : Form
	{
		public Dialog_About()
		{
			Text = Properties.Resources.Str_Version;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(420, 260);

			PictureBox icon = new PictureBox();
			icon.Location = new Point(12, 12);
			icon.Size = new Size(32, 32);
			icon.Image = SystemIcons.Information.ToBitmap();

			Label title = new Label();
			title.Location = new Point(56, 12);
			title.Size = new Size(352, 40);
			title.Font = new Font(Font.FontFamily, Font.Size + 2, FontStyle.Bold);
			// the program's own assembly, whichever process hosts it
			AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute));
			title.Text = (product != null ? product.Product : Application.ProductName) + Environment.NewLine
				+ Properties.Resources.Str_Version + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

			TextBox info = new TextBox();
			info.Location = new Point(12, 60);
			info.Size = new Size(396, 150);
			info.Multiline = true;
			info.ReadOnly = true;
			info.ScrollBars = ScrollBars.Vertical;
			info.Text = GetDataInfo();

			Button ok = new Button();
			ok.Text = Properties.Resources.Str_ButtonOK;
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(333, 222);
			ok.Size = new Size(75, 26);

			Controls.Add(icon);
			Controls.Add(title);
			Controls.Add(info);
			Controls.Add(ok);
			// OK is both the accept and the cancel button, so Enter and Escape both close the
			// dialog with OK.
			AcceptButton = ok;
			CancelButton = ok;
		}

		private static string GetDataInfo()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("MODELS: ");
			// The version of the loaded base info is used when there is one, and
			// MODELS_Decrypt.Version otherwise.
			sb.Append(MODELS_Data.BaseInfo != null ? MODELS_Data.BaseInfo.Version : MODELS_Decrypt.Version);
			sb.Append(Environment.NewLine);
			foreach (ModelsInfo info in MODELS_Data.GetList())
			{
				sb.Append("ADD-IN: ");
				// Only the file name is shown, and a null path gives an empty name.
				sb.Append(System.IO.Path.GetFileName(info.Path ?? ""));
				sb.Append("  ");
				sb.Append(info.Version);
				// An entry whose state lacks the Enable flag gets " (-)" after its version; an
				// entry that has the flag gets nothing extra.
				if ((info.State & AddINState.Enable) != AddINState.Enable)
				{
					sb.Append(" (-)");
				}
				sb.Append(Environment.NewLine);
			}
			return sb.ToString();
		}
	}
}
