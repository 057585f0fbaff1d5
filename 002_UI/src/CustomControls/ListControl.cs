/*
 * Owner-drawn control that paints a header row from its Columns list, left to right, at each
 * column's width. ListColumn is a component the designer can edit, holding header text and width.
 * Only the header strip is drawn.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using UI.Design;

namespace UI.CustomControls
{
    /// <summary>
    /// 列表控件，按Columns画出表头
    /// </summary>
    [Designer(typeof(ListControlDesigner))]
    public class ListControl : Control
    {
        private List<ListColumn> columns = new List<ListColumn>();

        public ListControl()
        {
            // ResizeRedraw repaints on every resize, and double buffering avoids flicker while the
            // header is drawn.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// 列集合
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        public List<ListColumn> Columns
        {
            // Returns the mutable list itself. Adding or removing columns does not trigger a
            // repaint by itself.
            get { return columns; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int left = 0;
            // Header height is the font height plus 8, e.g. 12 + 8 = 20 pixels.
            int height = this.Font.Height + 8;
            e.Graphics.FillRectangle(SystemBrushes.Control, 0, 0, this.Width, height);
            foreach (var column in columns)
            {
                var rect = new Rectangle(left, 0, column.Width, height);
                TextRenderer.DrawText(e.Graphics, column.HeaderText, this.Font, rect, this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                // Width - 1 and height - 1 keep the border inside the cell, because DrawRectangle
                // draws one pixel past the given size.
                e.Graphics.DrawRectangle(SystemPens.ControlDark, left, 0, column.Width - 1, height - 1);
                // Columns follow each other, e.g. widths 100 and 80 start at x 0 and x 100.
                left += column.Width;
            }
        }
    }

    /// <summary>
    /// 列表控件的一列：表头文字和宽度
    /// </summary>
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class ListColumn : Component
    {
        private string headerText = "列";
        private int width = 100;

        [DefaultValue("列")]
        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value; }
        }

        [DefaultValue(100)]
        public int Width
        {
            get { return width; }
            set { width = value; }
        }
    }
}
