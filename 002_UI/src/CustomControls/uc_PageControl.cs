/*
 * Pager with first, previous, next, last and jump buttons over 1-based page numbers. Every button
 * goes through MoveTo, which clamps the target into 1..PageCount, stores it in currentPageNo and
 * raises that button's event with the new page, so the host can load it. The host must set
 * PageCount, and setting it also pulls the current page back into range.
 */
using System;
using System.Windows.Forms;
using Utility.Common;

namespace UI.CustomControls
{
    /// <summary>
    /// 分页控件：首页、上一页、下一页、末页和跳转，页码从1开始
    /// </summary>
    public class uc_PageControl : UserControl
    {
        private Label lblPageInfo;
        private Button btnFirst;
        private Button btnPrevious;
        private Button btnNext;
        private Button btnLast;
        private TextBox txtPageNo;
        private Button btnGoto;
        private int currentPageNo = 1;

        public event EventHandler<PageControlEventArgs> FirstPageClick;
        public event EventHandler<PageControlEventArgs> PreviousPageClick;
        public event EventHandler<PageControlEventArgs> NextPageClick;
        public event EventHandler<PageControlEventArgs> LastPageClick;
        public event EventHandler<PageControlEventArgs> GotoPageClick;

        public uc_PageControl()
        {
            InitializeComponent();
        }

        public string PageInfo
        {
            get { return lblPageInfo.Text; }
            set { lblPageInfo.Text = value; }
        }

        public int TotalCount { get; set; }

        private int pageCount;

        /// <summary>
        /// 总页数；当前页超出时移到最后一页
        /// </summary>
        public int PageCount
        {
            get { return pageCount; }
            set
            {
                pageCount = value;
                // E.g. current page 5 with PageCount set to 3 becomes 3. PageCount 0 gives
                // Min(5,0) = 0, which is then raised to 1.
                currentPageNo = Math.Max(1, Math.Min(currentPageNo, pageCount));
            }
        }

        public int CurrentPageNo
        {
            get { return currentPageNo; }
        }

        /// <summary>
        /// 回到第一页
        /// </summary>
        public void Reset()
        {
            // Raises no event; the host reloads the data itself.
            currentPageNo = 1;
        }

        /// <summary>
        /// 移到指定页(限制在1到PageCount之间)，再触发事件
        /// </summary>
        private void MoveTo(int pageNo, EventHandler<PageControlEventArgs> handler)
        {
            // The event fires even when the page does not change, such as Previous on page 1.
            currentPageNo = Math.Max(1, Math.Min(pageNo, PageCount));
            if (handler != null) handler(this, new PageControlEventArgs(currentPageNo));
        }

        private void btnFirst_Click(object sender, EventArgs e)
        {
            MoveTo(1, FirstPageClick);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            MoveTo(currentPageNo - 1, PreviousPageClick);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            MoveTo(currentPageNo + 1, NextPageClick);
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            MoveTo(PageCount, LastPageClick);
        }

        private void btnGoto_Click(object sender, EventArgs e)
        {
            int pageNo;
            // Non-numeric input is ignored silently. Out-of-range numbers are clamped by MoveTo.
            if (!int.TryParse(txtPageNo.Text.Trim(), out pageNo)) return;
            MoveTo(pageNo, GotoPageClick);
        }

        #region designCode
        private void InitializeComponent()
        {
            this.lblPageInfo = new System.Windows.Forms.Label();
            this.btnFirst = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnLast = new System.Windows.Forms.Button();
            this.txtPageNo = new System.Windows.Forms.TextBox();
            this.btnGoto = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPageInfo
            // 
            this.lblPageInfo.AutoSize = true;
            this.lblPageInfo.Location = new System.Drawing.Point(12, 13);
            this.lblPageInfo.Name = "lblPageInfo";
            this.lblPageInfo.TabIndex = 0;
            // 
            // btnFirst
            // 
            this.btnFirst.Location = new System.Drawing.Point(420, 8);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(60, 24);
            this.btnFirst.TabIndex = 1;
            this.btnFirst.Text = "首页";
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Location = new System.Drawing.Point(484, 8);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(60, 24);
            this.btnPrevious.TabIndex = 2;
            this.btnPrevious.Text = "上一页";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(548, 8);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(60, 24);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "下一页";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.Location = new System.Drawing.Point(612, 8);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(60, 24);
            this.btnLast.TabIndex = 4;
            this.btnLast.Text = "末页";
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // txtPageNo
            // 
            this.txtPageNo.Location = new System.Drawing.Point(684, 10);
            this.txtPageNo.Name = "txtPageNo";
            this.txtPageNo.Size = new System.Drawing.Size(40, 21);
            this.txtPageNo.TabIndex = 5;
            // 
            // btnGoto
            // 
            this.btnGoto.Location = new System.Drawing.Point(730, 8);
            this.btnGoto.Name = "btnGoto";
            this.btnGoto.Size = new System.Drawing.Size(50, 24);
            this.btnGoto.TabIndex = 6;
            this.btnGoto.Text = "跳转";
            this.btnGoto.Click += new System.EventHandler(this.btnGoto_Click);
            // 
            // uc_PageControl
            // 
            this.Controls.Add(this.lblPageInfo);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.txtPageNo);
            this.Controls.Add(this.btnGoto);
            this.Name = "uc_PageControl";
            this.Size = new System.Drawing.Size(800, 40);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
