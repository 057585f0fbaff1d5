/*
 * Base class for borderless windows. A custom title bar shows the form's Text, closes or minimizes
 * the form on click and drags the window, while subclasses place their content in pnl_Container.
 * Minimizing, whether by the button or by the system, reaches ChangeWindowState, which calls
 * OnMinimized once for each change into the minimized state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UI.BaseForms
{
    /// <summary>
    /// 子窗口基类：标题栏显示Text，带关闭和最小化按钮，内容放在pnl_Container中
    /// </summary>
    public class BaseSubForm : Form
    {
        protected Panel pnl_Container;
        private Panel pnl_Title;
        private Label lbl_Title;
        private Label lbl_Close;
        private Label lbl_Minimize;
        /// <summary>
        /// Cursor position within the title bar when the mouse button went down, used as the drag
        /// anchor.
        /// </summary>
        private Point mouseOffset;
        private FormWindowState lastWindowState = FormWindowState.Normal;

        public BaseSubForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否显示最小化按钮
        /// </summary>
        public bool ShowMinimizeBox
        {
            get { return lbl_Minimize.Visible; }
            set { lbl_Minimize.Visible = value; }
        }

        /// <summary>
        /// 窗口最小化时调用
        /// </summary>
        protected virtual void OnMinimized()
        {
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The label is updated before base raises TextChanged, so subscribers already see the
            // new title.
            lbl_Title.Text = this.Text;
            base.OnTextChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ChangeWindowState(this.WindowState);
        }

        /// <summary>
        /// 窗口状态变为最小化时调用一次OnMinimized
        /// </summary>
        private void ChangeWindowState(FormWindowState state)
        {
            // Only the change into Minimized counts. The button click and the size change can both
            // report it, and lastWindowState stops the second call from firing again.
            if (state == FormWindowState.Minimized && lastWindowState != FormWindowState.Minimized)
            {
                OnMinimized();
            }
            lastWindowState = state;
        }

        private void lbl_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lbl_Minimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
            ChangeWindowState(FormWindowState.Minimized);
        }

        private void pnl_Title_MouseDown(object sender, MouseEventArgs e)
        {
            mouseOffset = e.Location;
        }

        private void pnl_Title_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Moves the form by how far the cursor has moved from the anchor, e.g. grabbed at
            // (50,10) and now at (60,12) moves it 10 right and 2 down.
            this.Location = new Point(this.Left + e.X - mouseOffset.X, this.Top + e.Y - mouseOffset.Y);
        }

        #region designCode
        private void InitializeComponent()
        {
            this.pnl_Title = new System.Windows.Forms.Panel();
            this.lbl_Minimize = new System.Windows.Forms.Label();
            this.lbl_Close = new System.Windows.Forms.Label();
            this.lbl_Title = new System.Windows.Forms.Label();
            this.pnl_Container = new System.Windows.Forms.Panel();
            this.pnl_Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Title
            // 
            this.pnl_Title.BackColor = System.Drawing.Color.FromArgb(13, 93, 156);
            this.pnl_Title.Controls.Add(this.lbl_Minimize);
            this.pnl_Title.Controls.Add(this.lbl_Close);
            this.pnl_Title.Controls.Add(this.lbl_Title);
            this.pnl_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Title.Location = new System.Drawing.Point(1, 1);
            this.pnl_Title.Name = "pnl_Title";
            this.pnl_Title.Size = new System.Drawing.Size(298, 37);
            this.pnl_Title.TabIndex = 0;
            this.pnl_Title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnl_Title_MouseDown);
            this.pnl_Title.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnl_Title_MouseMove);
            // 
            // lbl_Minimize
            // 
            this.lbl_Minimize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_Minimize.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_Minimize.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Minimize.ForeColor = System.Drawing.Color.White;
            this.lbl_Minimize.Name = "lbl_Minimize";
            this.lbl_Minimize.Size = new System.Drawing.Size(32, 37);
            this.lbl_Minimize.TabIndex = 1;
            this.lbl_Minimize.Text = "—";
            this.lbl_Minimize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Minimize.Click += new System.EventHandler(this.lbl_Minimize_Click);
            // 
            // lbl_Close
            // 
            this.lbl_Close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_Close.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_Close.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Close.ForeColor = System.Drawing.Color.White;
            this.lbl_Close.Name = "lbl_Close";
            this.lbl_Close.Size = new System.Drawing.Size(32, 37);
            this.lbl_Close.TabIndex = 2;
            this.lbl_Close.Text = "×";
            this.lbl_Close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Close.Click += new System.EventHandler(this.lbl_Close_Click);
            // 
            // lbl_Title
            // 
            this.lbl_Title.AutoSize = true;
            this.lbl_Title.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Title.ForeColor = System.Drawing.Color.White;
            this.lbl_Title.Location = new System.Drawing.Point(12, 12);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.TabIndex = 0;
            // 
            // pnl_Container
            // 
            this.pnl_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Container.BackColor = System.Drawing.Color.White;
            this.pnl_Container.Location = new System.Drawing.Point(1, 38);
            this.pnl_Container.Name = "pnl_Container";
            this.pnl_Container.Size = new System.Drawing.Size(298, 261);
            this.pnl_Container.TabIndex = 1;
            // 
            // BaseSubForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(13, 93, 156);
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.pnl_Container);
            this.Controls.Add(this.pnl_Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BaseSubForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.pnl_Title.ResumeLayout(false);
            this.pnl_Title.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
