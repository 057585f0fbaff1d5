/*
 * Draws one gray vertical line down the left edge at x = 0, full height, without calling base
 * painting.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UI.CustomControls
{
    /// <summary>
    /// 页签之间一个像素宽的竖线
    /// </summary>
    public class Separator : Control
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            using (var pen = new Pen(Color.Gray))
            {
                e.Graphics.DrawLine(pen, 0, 0, 0, this.Height);
            }
        }
    }
}
