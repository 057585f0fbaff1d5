/*
 * Shows the businesses that followed the user's vehicle listings, one line each. The constructor
 * stores the list, and when the form loads, one white label per entry is added to the inherited
 * container panel, stacked downward. Hovering over a label shows its full text as a tooltip,
 * because long lines may be cut off with an ellipsis.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utility;
using Utility.Common;

namespace UI.Forms
{
    public class CarAttentionDetails : BaseForms.BaseSubForm
    {
        private System.Windows.Forms.ToolTip toolTip1;
        public List<BusinessInfoCollect> DataSource { set; get; }
        /// <summary>
        /// The list is stored before InitializeComponent so that the Load handler, which runs later
        /// when the form is shown, can read it. A null or empty list leaves the panel blank.
        /// </summary>
        public CarAttentionDetails(List<BusinessInfoCollect> lst)
        {
            DataSource = lst;
            InitializeComponent();
        }

        private void CarAttentionDetails_Load(object sender, EventArgs e)
        {
            if (DataSource!=null && DataSource.Count>0)
            {
                // Running vertical offset. Each entry adds 20 before its label is placed, then 20
                // more, or 40 if the measured text is wider than the 390-pixel label. The first
                // label sits at 20, the second at 60, or at 80 if the first one overflowed.
                int  top = 0;
                DataSource.ForEach(p =>
                {
                    top += 20;
                    Label lbl = new Label();
                    lbl.BackColor = Color.White;
                    lbl.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
                    lbl.Name = "label1";
                    lbl.Size = new System.Drawing.Size(390, 40);
                    lbl.TabIndex = 0;
                    lbl.Location = new Point(30, top);
                    // Each line is built from the entry's business name, contact, attention date
                    // formatted as year-month-day, and contact number.
                    lbl.Text = string.Format("{0} {1}于{2}关注了您的车源，请拨打电话{3}与他联系。",p.BusinessName,p.Contact,p.AttentionTime.ToString("yyyy年MM月dd日"),p.ContactNumber);
                    Size size = TextRenderer.MeasureText(lbl.Text,lbl.Font);
                    if (size.Width>390)
                    {
                        top += 40;
                    }
                    else
                    {
                        top += 20;
                    }
                    lbl.AutoEllipsis = true;
                   
                    lbl.MouseHover += new EventHandler(lbl_MouseHover);
                    this.pnl_Container.Controls.Add(lbl);
                });
            }
        }

        /// <summary>
        /// Shared by every generated label; it uses the sender, so one tooltip component serves all
        /// of them.
        /// </summary>
        private void lbl_MouseHover(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            
            toolTip1.SetToolTip(lbl, lbl.Text);
        }

        #region dispose
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region designCode
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // pnl_Container
            // 
            this.pnl_Container.AutoScroll = true;
            this.pnl_Container.BackgroundImage = null;
            this.pnl_Container.Size = new System.Drawing.Size(448, 461);
            // 
            // CarAttentionDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 500);
            this.Name = "CarAttentionDetails";
            this.ShowMinimizeBox = true;
            this.Text = "车源关注详情";
            this.Load += new System.EventHandler(this.CarAttentionDetails_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
