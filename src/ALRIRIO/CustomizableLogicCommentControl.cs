/*
 * Shows free text on the canvas as a bitmap with a dotted gray border, sized to fit the measured
 * text. The constructor, the Comment setter and the XML reader all store the text in one field.
 * Only the setter redraws at once, through LoadImage, which sets the control size and hands over
 * the bitmap. The property dialog, search, tooltip and XML writer all read that same field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// A comment on the canvas: a framed text with no connectors.
    /// </summary>
    public class CustomizableLogicCommentControl : CustomizableLogicSymbolControl
    {
        public const string INNER_TYPE = "Comment";
        /// <summary>
        /// Writing and reading must use the same element name; otherwise the saved text is passed
        /// to the base reader and never restored.
        /// </summary>
        private const string XML_TAG_COMMENT = "Comment";
        private const int PADDING = 4;
        private const int MIN_WIDTH = 60;
        private const int MIN_HEIGHT = 20;

        private string m_strComment = string.Empty;

        public CustomizableLogicCommentControl()
        {
        }

        public CustomizableLogicCommentControl(string strComment)
        {
            // Null becomes empty, so measuring, searching and XML writing never receive null.
            m_strComment = strComment ?? string.Empty;
        }

        public override string SymbolName
        {
            get { return CustomizableLogicResources.ToolBox_Comment; }
        }

        protected override string InnerType
        {
            get { return INNER_TYPE; }
        }

        public override bool IsSupportProperty
        {
            get { return true; }
        }

        /// <summary>The comment text; the picture follows it.</summary>
        public string Comment
        {
            get { return m_strComment; }
            set
            {
                m_strComment = value ?? string.Empty;
                // Redraws right away, so the picture and size match the new text.
                LoadImage();
            }
        }

        public override CustomizableLogicSymbolControl CreateClone()
        {
            return new CustomizableLogicCommentControl(m_strComment);
        }

        protected override void LoadImage()
        {
            CustomizableLogicFontManager fontManager = CustomizableLogicIni.LAYOUT.GetCommentFont();
            // Empty text is measured and drawn as one space, so the box still gets the height of
            // one line.
            string strText = string.IsNullOrEmpty(m_strComment) ? " " : m_strComment;
            Size textSize;
            using (Font font = fontManager.CreateFont())
            {
                textSize = TextRenderer.MeasureText(strText, font);
                // Text measured at 100x15 gives 108x23, and text measured at 30x15 gives 60x23,
                // because the minimums apply only to small text.
                int width = Math.Max(MIN_WIDTH, textSize.Width + PADDING * 2);
                int height = Math.Max(MIN_HEIGHT, textSize.Height + PADDING * 2);
                Bitmap bitmap = new Bitmap(width, height);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    using (Pen pen = new Pen(Color.Gray))
                    {
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        // The far edges are one less than the size, because DrawRectangle covers
                        // one extra pixel in each direction.
                        g.DrawRectangle(pen, 0, 0, width - 1, height - 1);
                    }
                    TextRenderer.DrawText(g, strText, font, new Rectangle(PADDING, PADDING, width - PADDING * 2, height - PADDING * 2), Color.Black, TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.WordBreak);
                }
                // The control size is the bitmap size converted by DisplayScale, while
                // Scale100Size keeps the unscaled bitmap size.
                this.Size = CustomizableLogicFunc.Convert_ViewPoint(bitmap.Size, DisplayScale);
                if (Draggable != null)
                {
                    Draggable.Scale100Size = bitmap.Size;
                }
                // The bitmap is not disposed here; it is handed to SetImage.
                SetImage(bitmap);
            }
        }

        public override void ShowPropertyDialog()
        {
            using (CustomizableLogicCommentPropertyDialog dialog = new CustomizableLogicCommentPropertyDialog(this))
            {
                dialog.ReadOnly = !IsEditable;
                // The old text is kept so that SetModify runs only when the dialog returns OK and
                // the text actually changed.
                string strOld = m_strComment;
                if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK && strOld != m_strComment)
                {
                    SetModify();
                }
            }
        }

        public override bool IsSeatchTarget(ICustomizableLogicSearch search, out string strResultString)
        {
            strResultString = string.Empty;
            // A match needs a non-null search with comment searching turned on; the result string
            // is the whole comment.
            if (search != null && search.IsSearchComment && CustomizableLogicFunc.SearchString(m_strComment, search.SearchString))
            {
                strResultString = m_strComment;
                return true;
            }
            return false;
        }

        protected override List<string> GetToolTipTextList()
        {
            List<string> list = base.GetToolTipTextList();
            list.Add(m_strComment);
            return list;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            ShowPropertyDialog();
            base.OnDoubleClick(e);
        }

        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            // The base content is written first, and the comment element last.
            base.WriteXmlElement(xmlWriter);
            xmlWriter.WriteElementString(XML_TAG_COMMENT, m_strComment);
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            if (xmlReader.Name == XML_TAG_COMMENT)
            {
                // ReadElementString consumes the element, and the early return keeps the base
                // reader from seeing it; the image is not rebuilt here.
                m_strComment = xmlReader.ReadElementString();
                return;
            }
            base.ReadXmlElement(xmlReader);
        }
    }
}
