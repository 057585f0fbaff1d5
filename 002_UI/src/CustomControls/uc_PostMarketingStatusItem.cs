/*
 * One bordered row in the marketing status window: a message label plus a close link that stays
 * hidden until ShowClose is set.
 */
using System;
using System.Windows.Forms;

namespace UI.CustomControls
{
    /// <summary>
    /// 快速营销状态窗口中的一行任务
    /// </summary>
    public class uc_PostMarketingStatusItem : UserControl
    {
        private Label lblMessage;
        private Label lblClose;
        private bool showClose;

        public uc_PostMarketingStatusItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Identifier kept for the host; this control itself does not read it.
        /// </summary>
        public string Id { get; set; }

        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        /// <summary>
        /// 任务完成后显示关闭按钮
        /// </summary>
        public bool ShowClose
        {
            get { return showClose; }
            set
            {
                showClose = value;
                lblClose.Visible = value;
            }
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            // Removal is left to the hosting PostMarketingStatusBox. Outside such a form the click
            // does nothing.
            var box = this.FindForm() as Forms.PostMarketingStatusBox;
            if (box != null) box.RemoveAt(this);
        }

        #region designCode
        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.AutoEllipsis = true;
            this.lblMessage.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMessage.Location = new System.Drawing.Point(26, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(720, 56);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClose
            // 
            this.lblClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.ForeColor = System.Drawing.Color.FromArgb(13, 93, 156);
            this.lblClose.Location = new System.Drawing.Point(752, 18);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(50, 20);
            this.lblClose.TabIndex = 1;
            this.lblClose.Text = "关闭";
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblClose.Visible = false;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // uc_PostMarketingStatusItem
            // 
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblClose);
            this.Name = "uc_PostMarketingStatusItem";
            this.Size = new System.Drawing.Size(806, 57);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
