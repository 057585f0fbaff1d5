/*
 * Panel that, when Underline is true, draws a one-pixel line along its bottom edge in the
 * title-bar color.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UI.CustomControls
{
    /// <summary>
    /// 底部可画一条线的面板
    /// </summary>
    public class UnderlinePanel : Panel
    {
        private bool underline;

        public bool Underline
        {
            get { return underline; }
            set
            {
                underline = value;
                // Invalidate makes the change show without waiting for another repaint.
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!underline) return;
            using (var pen = new Pen(Color.FromArgb(13, 93, 156)))
            {
                // Height - 1 is the last visible row of pixels.
                e.Graphics.DrawLine(pen, 0, this.Height - 1, this.Width, this.Height - 1);
            }
        }
    }
}
