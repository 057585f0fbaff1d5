/*
 * Modal prompt built on BaseSubForm. Show sets the caption and text and, for an OK-only prompt,
 * hides Cancel and centres OK in pnl_Container. It returns the DialogResult of the button that
 * closed the box. AcceptButton and CancelButton tie Enter and Esc to the two buttons.
 */
using System;
using System.Windows.Forms;

namespace UI
{
    /// <summary>
    /// 提示框
    /// </summary>
    public class PromptBox : BaseForms.BaseSubForm
    {
        private Label lblText;
        private Button btnOK;
        private Button btnCancel;

        public PromptBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示提示框，返回用户的选择
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            // ShowDialog does not dispose the form, so the using block does.
            using (var box = new PromptBox())
            {
                box.Text = caption;
                box.lblText.Text = text;
                // Every other MessageBoxButtons value leaves both buttons as laid out.
                if (buttons == MessageBoxButtons.OK)
                {
                    box.btnCancel.Visible = false;
                    box.btnOK.Left = (box.pnl_Container.Width - box.btnOK.Width) / 2;
                }
                return box.ShowDialog();
            }
        }

        #region designCode
        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnl_Container.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Container
            // 
            this.pnl_Container.Controls.Add(this.lblText);
            this.pnl_Container.Controls.Add(this.btnOK);
            this.pnl_Container.Controls.Add(this.btnCancel);
            // 
            // lblText
            // 
            this.lblText.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblText.Location = new System.Drawing.Point(20, 20);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(298, 60);
            this.lblText.TabIndex = 0;
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(90, 95);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(175, 95);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // PromptBox
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(340, 178);
            this.Name = "PromptBox";
            this.ShowMinimizeBox = false;
            this.pnl_Container.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
