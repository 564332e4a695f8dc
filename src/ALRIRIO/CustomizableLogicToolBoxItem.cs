/*
 * Defines the base tool box item control and its five kinds: catalogue logic symbol, branch,
 * comment, terminal and master function block. The base paints an image scaled to fit above a
 * one-line caption and highlights it while hovered. It starts a copy drag once the left button has
 * moved more than DRAG_DISTANCE pixels from where it was pressed. A double click instead places
 * the item on the selected page of the editor the shared tool box works for. Each subclass
 * supplies CreateSymbol, which returns a new symbol control built from what the item stores, and
 * the FB item also keeps FB info refreshed by UpdateProperty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// An item of the tool box: a picture and a caption. Dragging it onto a canvas (or double
    /// clicking it, which places it on the selected page of the active editor) creates its symbol.
    /// </summary>
    public abstract class CustomizableLogicToolBoxItem : Control
    {
        /// <summary>
        /// Pixels the mouse must move on either axis before a drag starts. Example: a press at
        /// (10,10) followed by a move to (15,10) gives 5 &gt; 4 and drags, while (14,10) does not.
        /// </summary>
        private const int DRAG_DISTANCE = 4;

        private Image m_image;
        private string m_strCaption;
        private string m_strToolTipText;
        private Point m_pointMouseDown = Point.Empty;
        private bool m_bMouseDown = false;
        private bool m_bHover = false;

        protected CustomizableLogicToolBoxItem(string strCaption, Image image, string strToolTipText)
        {
            // A null caption becomes empty, and the tool tip falls back to the caption when it is
            // null or empty.
            m_strCaption = strCaption ?? string.Empty;
            m_image = image;
            m_strToolTipText = string.IsNullOrEmpty(strToolTipText) ? m_strCaption : strToolTipText;
            this.Size = new Size(70, 40);
            // With user painting over the whole area and redraw on resize, OnPaint draws the
            // complete item each time and the item repaints whenever its size changes.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.BackColor = SystemColors.Window;
        }

        public string Caption
        {
            get { return m_strCaption; }
            protected set { m_strCaption = value ?? string.Empty; Invalidate(); }
        }

        public Image Image
        {
            get { return m_image; }
            protected set { m_image = value; Invalidate(); }
        }

        /// <summary>Text of the tool tip.</summary>
        public string ToolTipText
        {
            get { return m_strToolTipText; }
            protected set { m_strToolTipText = value ?? string.Empty; }
        }

        /// <summary>Creates a new symbol for the canvas (null when it cannot be placed there).</summary>
        public abstract CustomizableLogicSymbolControl CreateSymbol(CustomizableLogicCanvasControl canvas);

        /// <summary>Takes the new properties of the FB the item stands for.</summary>
        public virtual void UpdateProperty(CustomizableLogicFunctionBlockInfo fbInfo)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // One pixel less than the size, so the right and bottom border lines fall inside the
            // control.
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            using (Brush back = new SolidBrush(m_bHover ? SystemColors.Highlight : SystemColors.Window))
            {
                g.FillRectangle(back, rect);
            }
            g.DrawRectangle(SystemPens.ControlDark, rect);
            // The bottom 14 pixels are kept for the caption, and the image gets the rest minus a 2
            // pixel margin.
            int captionHeight = 14;
            if (m_image != null)
            {
                Rectangle imageArea = new Rectangle(2, 2, Width - 4, Height - captionHeight - 4);
                // Example: a 70x40 item gives a 66x22 image area; a 32x32 image gets min(66/32,
                // 22/32) = 0.6875 and is drawn 22x22 at (24,2). Math.Max(1, ...) avoids division
                // by zero for an image of zero size.
                float scale = Math.Min(imageArea.Width / (float)Math.Max(1, m_image.Width), imageArea.Height / (float)Math.Max(1, m_image.Height));
                // Capped at 1, so small images are never enlarged, only shrunk.
                scale = Math.Min(1f, scale);
                int w = (int)(m_image.Width * scale);
                int h = (int)(m_image.Height * scale);
                g.DrawImage(m_image, new Rectangle(imageArea.X + (imageArea.Width - w) / 2, imageArea.Y + (imageArea.Height - h) / 2, w, h));
            }
            // The caption is kept to one line and cut with an ellipsis when it is too wide.
            TextRenderer.DrawText(g, m_strCaption, this.Font, new Rectangle(1, Height - captionHeight - 1, Width - 2, captionHeight),
                m_bHover ? SystemColors.HighlightText : SystemColors.WindowText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            m_bHover = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_bHover = false;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                // Only the left button arms a drag; other buttons leave the item idle.
                m_bMouseDown = true;
                m_pointMouseDown = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_bMouseDown && (Math.Abs(e.X - m_pointMouseDown.X) > DRAG_DISTANCE || Math.Abs(e.Y - m_pointMouseDown.Y) > DRAG_DISTANCE))
            {
                // The flag is reset before DoDragDrop so that a single press starts at most one
                // drag.
                m_bMouseDown = false;
                DataObject data = new DataObject();
                // The item is stored under the full name of the base type, so a drop target finds
                // it by that one key whatever the subclass.
                data.SetData(typeof(CustomizableLogicToolBoxItem).FullName, this);
                DoDragDrop(data, DragDropEffects.Copy);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing the button before the threshold is passed drops the pending drag.
            m_bMouseDown = false;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            PlaceOnActiveCanvas();
        }

        /// <summary>Places the symbol on the selected page of the active editor, near the top left of the view.</summary>
        public CustomizableLogicSymbolControl PlaceOnActiveCanvas()
        {
            // The tool box may be null if its creation failed, and it may work for no editor;
            // either way nothing is placed.
            CustomizableLogicToolBox toolBox = CustomizableLogicToolBox.GetInstance();
            CustomizableLogicForm form = (toolBox != null) ? toolBox.Project : null;
            if (form == null || form.IsDisposed)
            {
                return null;
            }
            CustomizableLogicTabControl tabControl = CustomizableLogicTabControl.FindIn(form);
            CustomizableLogicTabPage page = (tabControl != null) ? tabControl.SelectedCustomizableLogicTabPage : null;
            // Nothing is placed when no page is selected or its canvas is not editable, and null
            // is returned.
            if (page == null || !page.CanvasControl.Editable)
            {
                return null;
            }
            CustomizableLogicCanvasControl canvas = page.CanvasControl;
            // Example: with 23 symbols already on the canvas, 23 % 10 = 3 gives an offset of 50
            // and the point (50,50); positions step diagonally from 20 to 110 and repeat every ten
            // symbols.
            int offset = 20 + (canvas.GetControlList<CustomizableLogicSymbolControl>().Count % 10) * 10;
            return canvas.DropToolBoxItem(this, new Point(offset, offset));
        }
    }

    /// <summary>A logic symbol (step function) of the catalogue.</summary>
    public class CustomizableLogicToolBoxLogic : CustomizableLogicToolBoxItem
    {
        private readonly CustomizableLogicStepFunctionChildBlock m_childBlock;

        public CustomizableLogicToolBoxLogic(CustomizableLogicStepFunctionChildBlock childBlock)
            : base(childBlock.Name, childBlock.Image, childBlock.ToolTipText)
        {
            m_childBlock = childBlock;
        }

        public CustomizableLogicStepFunctionChildBlock ChildBlock
        {
            get { return m_childBlock; }
        }

        /// <summary>Shows the item only for models the symbol supports.</summary>
        public void SwitchVisible(CustomizableLogicKisyuInfo kisyuInfo)
        {
            // The item is hidden for any model the child block does not report as a target.
            this.Visible = m_childBlock.IsTargetKisyu(kisyuInfo);
        }

        public override CustomizableLogicSymbolControl CreateSymbol(CustomizableLogicCanvasControl canvas)
        {
            // The canvas argument is not used; each call builds a new control from the same child
            // block.
            return new CustomizableLogicLogicControl(m_childBlock);
        }
    }

    /// <summary>A branch.</summary>
    public class CustomizableLogicToolBoxBranch : CustomizableLogicToolBoxItem
    {
        private readonly CustomizableLogicDef.BranchTypes m_eBranchType;

        public CustomizableLogicToolBoxBranch(string strDisplayName, CustomizableLogicDef.BranchTypes eBranchType)
            : base(strDisplayName, CustomizableLogicGlobal.GetBranchImage(eBranchType), strDisplayName)
        {
            m_eBranchType = eBranchType;
        }

        public override CustomizableLogicSymbolControl CreateSymbol(CustomizableLogicCanvasControl canvas)
        {
            return new CustomizableLogicBranchControl(m_eBranchType);
        }
    }

    /// <summary>A comment.</summary>
    public class CustomizableLogicToolBoxComment : CustomizableLogicToolBoxItem
    {
        public CustomizableLogicToolBoxComment()
            : base(CustomizableLogicResources.ToolBox_Comment, null, CustomizableLogicResources.ToolBox_Comment)
        {
        }

        public override CustomizableLogicSymbolControl CreateSymbol(CustomizableLogicCanvasControl canvas)
        {
            return new CustomizableLogicCommentControl();
        }
    }

    /// <summary>A terminal (input, output or link) symbol.</summary>
    public class CustomizableLogicToolBoxInOut : CustomizableLogicToolBoxItem
    {
        private readonly CustomizableLogicDef.InOutTypes m_eInOutType;

        public CustomizableLogicToolBoxInOut(string strDisplayName, CustomizableLogicDef.InOutTypes eInOutType)
            : base(strDisplayName, CustomizableLogicGlobal.GetInOutImage(eInOutType), strDisplayName)
        {
            m_eInOutType = eInOutType;
        }

        public override CustomizableLogicSymbolControl CreateSymbol(CustomizableLogicCanvasControl canvas)
        {
            return new CustomizableLogicInOutControl(m_eInOutType);
        }
    }

    /// <summary>A master function block.</summary>
    public class CustomizableLogicToolBoxFunctionBlock : CustomizableLogicToolBoxItem
    {
        /// <summary>
        /// The item's own instance, filled by CopyFrom in the constructor and again in
        /// UpdateProperty.
        /// </summary>
        private readonly CustomizableLogicFunctionBlockInfo m_fbInfo = new CustomizableLogicFunctionBlockInfo();

        public CustomizableLogicToolBoxFunctionBlock(CustomizableLogicFunctionBlockInfo fbInfo)
            : base(fbInfo.Name, null, fbInfo.Explanation)
        {
            // The caption and tool tip come from the given info, and an empty explanation makes
            // the base constructor use the caption as the tool tip.
            m_fbInfo.CopyFrom(fbInfo);
        }

        public CustomizableLogicFunctionBlockInfo FunctionBlockInfo
        {
            get { return m_fbInfo; }
        }

        public override void UpdateProperty(CustomizableLogicFunctionBlockInfo fbInfo)
        {
            // A null info is ignored, and the item keeps its current values.
            if (fbInfo == null)
            {
                return;
            }
            m_fbInfo.CopyFrom(fbInfo);
            Caption = fbInfo.Name;
            // Same fallback as the base constructor: with no explanation the FB name becomes the
            // tool tip.
            ToolTipText = string.IsNullOrEmpty(fbInfo.Explanation) ? fbInfo.Name : fbInfo.Explanation;
        }

        public override CustomizableLogicSymbolControl CreateSymbol(CustomizableLogicCanvasControl canvas)
        {
            // The placed symbol is a master FB reference built from the stored info, while the
            // tool box adds this item itself as a master FB template.
            return new CustomizableLogicFunctionBlockControl(CustomizableLogicDef.FbTypes.MasterFbReference, m_fbInfo);
        }
    }
}
