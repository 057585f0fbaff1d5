/*
 * Keeps one status window that lists post-marketing task items in four tabs with paging. Tab
 * clicks and RefreshCurrentPage raise one of four Show events, and this form never fills
 * displayItems itself; it relies on code outside it to assign DisplayItems. The DisplayItems
 * setter calls Refresh, which recomputes the pager and lays out one page newest-first in pnlItems.
 * Page-control clicks redraw the same way. The four count properties keep the tab label texts in
 * step, and closing with unfinished items asks the user for confirmation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Utility;
using Utility.Common;
namespace UI.Forms
{
    public class PostMarketingStatusBox : BaseForms.BaseSubForm
    {
        /// <summary>
        /// Backing field for Instance; it is replaced once the previous window has been disposed.
        /// </summary>
        private static PostMarketingStatusBox s_Instance = null;
        /// <summary>
        /// Tag of the selected tab label as text, "0" to "3". NaviToPage compares it with label
        /// Tags, and RemoveAt and DoNavi switch on it.
        /// </summary>
        private string currentTabIndex = "0";
        /// <summary>
        /// Items per page; Refresh and UpdatePageControl both divide by this value.
        /// </summary>
        private int pageItemCount = 6;
        private CustomControls.UnderlinePanel pnlTab;
        private Panel pnlItems;
        private CustomControls.uc_PageControl uc_PageControl1;
        private Panel pnlTabTitle;
        private CustomControls.Separator separator1;
        private CustomControls.Separator separator2;
        private Label lblNavWaitting;
        private Panel pnlPageControl;
        private CustomControls.Separator separator3;
        private Label lblNavFailed;
        private Label lblNavSuccessed;
        private Label lblNavOnGoing;
        public static PostMarketingStatusBox Instance
        {
            // Created on first access, and again once the window was closed and disposed.
            get { return s_Instance == null || s_Instance.IsDisposed ? (s_Instance = new PostMarketingStatusBox()) : s_Instance; }
        }

        /// <summary>
        /// These four events are the only route by which tab content gets loaded; subscribers are
        /// expected to supply DisplayItems.
        /// </summary>
        public event EventHandler ShowOnGoing;

        public event EventHandler ShowWaitting;

        public event EventHandler ShowFailed;

        public event EventHandler ShowSuccessed;

        public event EventHandler FormMinimized;

        private int onGoingCount = 0;
        private int waittingCount = 0;
        private int failedCount = 0;
        private int successedCount = 0;
        public PostMarketingStatusBox()
        {
            InitializeComponent();
            InitializePageEvent();
        }

        /// <summary>
        /// items holds every item added to the window, while displayItems is the list shown under
        /// the current tab and the only list Refresh pages through.
        /// </summary>
        private List<CustomControls.uc_PostMarketingStatusItem> items = new List<CustomControls.uc_PostMarketingStatusItem>();
        private List<CustomControls.uc_PostMarketingStatusItem> displayItems = new List<CustomControls.uc_PostMarketingStatusItem>();

        public int ItemsCount
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Returns the live list, so callers that add to it directly bypass the
        /// restore-from-minimized step in Add.
        /// </summary>
        public List<CustomControls.uc_PostMarketingStatusItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// Assigning replaces the reference rather than copying the list, and redraws at once.
        /// </summary>
        public List<CustomControls.uc_PostMarketingStatusItem> DisplayItems
        {
            set
            {
                displayItems = value;
                this.Refresh();
            }
            get
            {
                return displayItems;
            }
        }

        public string CurrentTabIndex
        {
            get { return currentTabIndex; }
        }

        /// <summary>
        /// Each count setter also rewrites its tab label text, so set these properties rather than
        /// the fields.
        /// </summary>
        public int OnGoingCount
        {
            get { return onGoingCount; }
            set
            {
                onGoingCount = value;
                lblNavOnGoing.Text = String.Format("进行中({0})", onGoingCount);
            }
        }

        public int WaittingCount
        {
            get { return waittingCount; }
            set
            {
                waittingCount = value;
                lblNavWaitting.Text = String.Format("等待中({0})", waittingCount);
            }
        }

        public int FailedCount
        {
            get { return failedCount; }
            set
            {
                failedCount = value;
                lblNavFailed.Text = String.Format("已失败({0})", failedCount);
            }
        }

        public int SuccessedCount
        {
            get { return successedCount; }
            set
            {
                successedCount = value;
                lblNavSuccessed.Text = String.Format("已成功({0})", successedCount);
            }
        }

        public int ItemCollectionWidth
        {
            get { return pnlItems.Width; }
        }

        private void InitializePageEvent()
        {
            uc_PageControl1.FirstPageClick += new EventHandler<PageControlEventArgs>(OnPageClick);
            uc_PageControl1.PreviousPageClick += new EventHandler<PageControlEventArgs>(OnPageClick);
            uc_PageControl1.NextPageClick += new EventHandler<PageControlEventArgs>(OnPageClick);
            uc_PageControl1.LastPageClick += new EventHandler<PageControlEventArgs>(OnPageClick);
            uc_PageControl1.GotoPageClick += new EventHandler<PageControlEventArgs>(OnPageClick);
        }

        private void OnPageClick(object sender, PageControlEventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Matches Id with a case-insensitive ordinal comparison and skips null entries. Returns
        /// the first match, or null if there is none.
        /// </summary>
        public CustomControls.uc_PostMarketingStatusItem FindItemAt(string id)
        {
            var result = items.Find(m =>
            {
                if (m == null) return false;
                return string.Equals(m.Id, id, StringComparison.OrdinalIgnoreCase);
            });
            return result;
        }

        /// <summary>
        /// Null is ignored, and a minimized window is restored first. Nothing is redrawn and no
        /// count changes.
        /// </summary>
        public void Add(CustomControls.uc_PostMarketingStatusItem item)
        {
            if (item == null) return;
            if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            items.Add(item);
        }

        /// <summary>
        /// Appends to the full list and clears the item panel without re-adding anything, so the
        /// page stays empty until Refresh runs, for example through DisplayItems.
        /// </summary>
        public void AddRange(List<CustomControls.uc_PostMarketingStatusItem> items)
        {
            if (items == null || items.Count == 0) return;
            if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            this.items.AddRange(items);
            this.pnlItems.Controls.Clear();
        }

        /// <summary>
        /// Removes the item from both lists, then sets only the current tab's count to the new
        /// displayItems count, and redraws.
        /// </summary>
        public void RemoveAt(CustomControls.uc_PostMarketingStatusItem item)
        {
            items.Remove(item);
            displayItems.Remove(item);
            switch (CurrentTabIndex)
            {
                case "0": OnGoingCount = displayItems.Count; break;
                case "1": WaittingCount = displayItems.Count; break;
                case "2": FailedCount = displayItems.Count; break;
                case "3": SuccessedCount = displayItems.Count; break;
            }
            Refresh();
        }

        /// <summary>
        /// Puts the window back in its start state: lists and counts empty, pager reset, and the
        /// first tab selected and styled bold blue as in the designer.
        /// </summary>
        public void Reset()
        {
            this.items.Clear();
            this.displayItems.Clear();
            
            this.OnGoingCount = 0;
            this.WaittingCount = 0;
            this.FailedCount = 0;
            this.SuccessedCount = 0;
            this.pnlItems.Controls.Clear();
            uc_PageControl1.Reset();
            currentTabIndex = "0";
            InitTabLabel();
            lblNavOnGoing.ForeColor = Color.FromArgb(13, 93, 156);
            lblNavOnGoing.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        }

        /// <summary>
        /// Scrolls the outer container only when its vertical scrollbar is showing; Refresh calls
        /// this with (0,0) for each item it places.
        /// </summary>
        public void SettingVerticalScroll(int x, int y)
        {
            if (pnl_Container.VerticalScroll.Visible)
            {
                pnl_Container.AutoScrollPosition = new Point(x, y);
            }
        }

        public int GetVerticalScrollValue()
        {
            return pnl_Container.VerticalScroll.Value;
        }

        /// <summary>
        /// Returns false when the container has no child controls; otherwise it searches items by
        /// id.
        /// </summary>
        public bool Exist(string id)
        {
            if (pnl_Container.Controls.Count == 0) return false;
            return FindItemAt(id) != null;
        }

        /// <summary>
        /// Shows the window only if it is hidden, restores it from minimized, and brings it to the
        /// front.
        /// </summary>
        public void Show()
        {
            if (!this.Visible)
                base.Show();
            if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            this.Activate();
        }

        /// <summary>
        /// Draws one page of displayItems in reverse, so the last list entry appears first. With 14
        /// items on page 2, startIndex = 14-1-6 = 7 and endIndex = 14-12 = 2, so indexes 7 down to
        /// 2 are placed. On page 3, endIndex = 14-18 = -4 is clamped to 0, giving indexes 1 and 0.
        /// </summary>
        public override void Refresh()
        {
            this.pnlItems.Controls.Clear();

            UpdatePageControl();

            if (displayItems.Count == 0) return;

            int startIndex = displayItems.Count - 1 - ((uc_PageControl1.CurrentPageNo - 1) * pageItemCount);
            int endIndex = displayItems.Count - uc_PageControl1.CurrentPageNo * pageItemCount;
            endIndex = endIndex < 0 ? 0 : endIndex;

            pnlItems.SuspendLayout();
            this.SuspendLayout();

            for (int i = startIndex; i >= endIndex; i--)
            {
                CustomControls.uc_PostMarketingStatusItem item = displayItems[i];
                SettingVerticalScroll(0, 0);
                // Position comes from the number of items already added, so each item sits one
                // item height below the previous one.
                item.Location = new System.Drawing.Point(0, pnlItems.Controls.Count * item.Height);
                item.Width = this.pnlItems.Width;
                item.TabIndex = pnlItems.Controls.Count;
                pnlItems.Controls.Add(item);
            }
            pnlItems.ResumeLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// PageCount is a ceiling division: 14 items gives 14/6 = 2 plus 1 for the remainder, so 3
        /// pages, while 12 items gives exactly 2.
        /// </summary>
        private void UpdatePageControl()
        {
            uc_PageControl1.TotalCount = displayItems.Count;
            uc_PageControl1.PageCount = displayItems.Count / pageItemCount + ((displayItems.Count % pageItemCount) > 0 ? 1 : 0);
            uc_PageControl1.PageInfo = string.Format("共{0}个任务，当前第{1}页/共{2}页",
                                                uc_PageControl1.TotalCount,
                                                uc_PageControl1.CurrentPageNo,
                                                uc_PageControl1.PageCount);
        }

        /// <summary>
        /// Raises the current tab's Show event again without resetting the pager.
        /// </summary>
        public void RefreshCurrentPage()
        {
            DoNavi(currentTabIndex);
        }

        /// <summary>
        /// Empty ids and unknown ids are ignored. After the text is set, Application.DoEvents
        /// processes pending window messages so the change can paint.
        /// </summary>
        public void Message(string id, string message)
        {
            if (string.IsNullOrEmpty(id)) return;
            var item = FindItemAt(id);
            if (item == null) return;
            item.Message = message;
            Application.DoEvents();
        }

        private void OnNavClick(object sender, EventArgs e)
        {
            NaviToPage(sender as Label);
        }

        /// <summary>
        /// Ignores labels without a Tag and clicks on the tab already selected. Otherwise every tab
        /// label is restyled plain, the pager is reset, the new tab's Show event is raised, and
        /// finally the clicked label is drawn bold blue.
        /// </summary>
        private void NaviToPage(Label checkedLabel)
        {
            if (checkedLabel == null || checkedLabel.Tag == null) return;
            if (currentTabIndex.Equals(checkedLabel.Tag.ToString())) return;
            InitTabLabel();
            uc_PageControl1.Reset();
            currentTabIndex = checkedLabel.Tag.ToString();
            DoNavi(currentTabIndex);
            checkedLabel.ForeColor = Color.FromArgb(13, 93, 156);
            checkedLabel.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        }

        /// <summary>
        /// Only Label children are restyled to regular text in the system text colour; the type
        /// check skips the separators.
        /// </summary>
        private void InitTabLabel()
        {
            foreach (Control ctl in pnlTabTitle.Controls)
            {
                if (ctl is Label)
                {
                    ctl.ForeColor = SystemColors.ControlText;
                    ctl.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                }
            }
        }

        /// <summary>
        /// Clears the item panel before raising the event, so an unknown index leaves the panel
        /// empty.
        /// </summary>
        private void DoNavi(string index)
        {
            pnlItems.Controls.Clear();
            switch (index)
            {
                case "0": LoadOnGoing(); break;
                case "1": LoadWaitting(); break;
                case "2": LoadFailed(); break;
                case "3": LoadSuccessed(); break;
            }
        }

        private void LoadOnGoing()
        {
            if (ShowOnGoing != null)
            {
                ShowOnGoing(this, EventArgs.Empty);
            }
        }

        private void LoadWaitting()
        {
            if (ShowWaitting != null)
            {
                ShowWaitting(this, EventArgs.Empty);
            }
        }

        private void LoadFailed()
        {
            if (ShowFailed != null)
            {
                ShowFailed(this, EventArgs.Empty);
            }
        }

        private void LoadSuccessed()
        {
            if (ShowSuccessed != null)
            {
                ShowSuccessed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Passes the base form's minimize notification on to FormMinimized subscribers.
        /// </summary>
        protected override void OnMinimized()
        {
            if (FormMinimized != null)
            {
                FormMinimized(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Closes caused by application exit return before the check and also before
        /// base.OnFormClosing. Otherwise, if any item's ShowClose is not true, the user must
        /// confirm with OK, or the close is cancelled.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.ApplicationExitCall) return;
            var canClose = Items.All(p => p.ShowClose == true);
            if (!canClose)
            {
                if (DialogResult.OK != PromptBox.Show("有未完成的任务，确定要关闭？", "提示", MessageBoxButtons.OKCancel))
                {
                    e.Cancel = true;
                    return;
                }
            }
            base.OnFormClosing(e);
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
        /// <summary>
        /// The Tag values "0" to "3" on the four tab labels are what NaviToPage compares with
        /// currentTabIndex, and all four labels share OnNavClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNavFailed = new System.Windows.Forms.Label();
            this.lblNavSuccessed = new System.Windows.Forms.Label();
            this.lblNavOnGoing = new System.Windows.Forms.Label();
            this.pnlPageControl = new System.Windows.Forms.Panel();
            this.uc_PageControl1 = new UI.CustomControls.uc_PageControl();
            this.pnlTab = new UI.CustomControls.UnderlinePanel();
            this.pnlTabTitle = new System.Windows.Forms.Panel();
            this.separator3 = new UI.CustomControls.Separator();
            this.separator2 = new UI.CustomControls.Separator();
            this.lblNavWaitting = new System.Windows.Forms.Label();
            this.separator1 = new UI.CustomControls.Separator();
            this.pnlItems = new System.Windows.Forms.Panel();
            this.pnl_Container.SuspendLayout();
            this.pnlPageControl.SuspendLayout();
            this.pnlTab.SuspendLayout();
            this.pnlTabTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Container
            // 
            this.pnl_Container.AutoScroll = true;
            this.pnl_Container.BackgroundImage = null;
            this.pnl_Container.Controls.Add(this.pnlItems);
            this.pnl_Container.Controls.Add(this.pnlPageControl);
            this.pnl_Container.Controls.Add(this.pnlTab);
            this.pnl_Container.Size = new System.Drawing.Size(824, 427);
            // 
            // lblNavFailed
            // 
            this.lblNavFailed.AutoSize = true;
            this.lblNavFailed.BackColor = System.Drawing.Color.Transparent;
            this.lblNavFailed.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNavFailed.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNavFailed.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNavFailed.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNavFailed.Location = new System.Drawing.Point(142, 0);
            this.lblNavFailed.Name = "lblNavFailed";
            this.lblNavFailed.Size = new System.Drawing.Size(67, 13);
            this.lblNavFailed.TabIndex = 2;
            this.lblNavFailed.Tag = "2";
            this.lblNavFailed.Text = "已失败(0)";
            this.lblNavFailed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNavFailed.Click += new System.EventHandler(this.OnNavClick);
            // 
            // lblNavSuccessed
            // 
            this.lblNavSuccessed.AutoSize = true;
            this.lblNavSuccessed.BackColor = System.Drawing.Color.Transparent;
            this.lblNavSuccessed.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNavSuccessed.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNavSuccessed.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNavSuccessed.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNavSuccessed.Location = new System.Drawing.Point(210, 0);
            this.lblNavSuccessed.Name = "lblNavSuccessed";
            this.lblNavSuccessed.Size = new System.Drawing.Size(67, 13);
            this.lblNavSuccessed.TabIndex = 3;
            this.lblNavSuccessed.Tag = "3";
            this.lblNavSuccessed.Text = "已成功(0)";
            this.lblNavSuccessed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNavSuccessed.Click += new System.EventHandler(this.OnNavClick);
            // 
            // lblNavOnGoing
            // 
            this.lblNavOnGoing.AutoSize = true;
            this.lblNavOnGoing.BackColor = System.Drawing.Color.Transparent;
            this.lblNavOnGoing.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNavOnGoing.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNavOnGoing.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNavOnGoing.ForeColor = System.Drawing.Color.FromArgb(13, 93, 156);
            this.lblNavOnGoing.Location = new System.Drawing.Point(0, 0);
            this.lblNavOnGoing.Name = "lblNavOnGoing";
            this.lblNavOnGoing.Size = new System.Drawing.Size(73, 13);
            this.lblNavOnGoing.TabIndex = 0;
            this.lblNavOnGoing.Tag = "0";
            this.lblNavOnGoing.Text = "进行中(0)";
            this.lblNavOnGoing.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNavOnGoing.Click += new System.EventHandler(this.OnNavClick);
            // 
            // pnlPageControl
            // 
            this.pnlPageControl.Controls.Add(this.uc_PageControl1);
            this.pnlPageControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPageControl.Location = new System.Drawing.Point(0, 387);
            this.pnlPageControl.Name = "pnlPageControl";
            this.pnlPageControl.Size = new System.Drawing.Size(824, 40);
            this.pnlPageControl.TabIndex = 3;
            // 
            // uc_PageControl1
            // 
            this.uc_PageControl1.BackColor = System.Drawing.Color.White;
            this.uc_PageControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_PageControl1.Location = new System.Drawing.Point(0, 0);
            this.uc_PageControl1.Name = "uc_PageControl1";
            this.uc_PageControl1.PageCount = 0;
            this.uc_PageControl1.PageInfo = "共0个车源，当前第1页/共0页";
            this.uc_PageControl1.Size = new System.Drawing.Size(824, 40);
            this.uc_PageControl1.TabIndex = 0;
            this.uc_PageControl1.TotalCount = 0;
            // 
            // pnlTab
            // 
            this.pnlTab.BackColor = System.Drawing.Color.FromArgb(237, 245, 255);
            this.pnlTab.Controls.Add(this.pnlTabTitle);
            this.pnlTab.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTab.Location = new System.Drawing.Point(0, 0);
            this.pnlTab.Name = "pnlTab";
            this.pnlTab.Size = new System.Drawing.Size(824, 39);
            this.pnlTab.TabIndex = 0;
            this.pnlTab.Underline = true;
            // 
            // pnlTabTitle
            // 
            this.pnlTabTitle.Controls.Add(this.lblNavSuccessed);
            this.pnlTabTitle.Controls.Add(this.separator3);
            this.pnlTabTitle.Controls.Add(this.lblNavFailed);
            this.pnlTabTitle.Controls.Add(this.separator2);
            this.pnlTabTitle.Controls.Add(this.lblNavWaitting);
            this.pnlTabTitle.Controls.Add(this.separator1);
            this.pnlTabTitle.Controls.Add(this.lblNavOnGoing);
            this.pnlTabTitle.Location = new System.Drawing.Point(26, 13);
            this.pnlTabTitle.Name = "pnlTabTitle";
            this.pnlTabTitle.Size = new System.Drawing.Size(500, 13);
            this.pnlTabTitle.TabIndex = 10;
            // 
            // separator3
            // 
            this.separator3.Dock = System.Windows.Forms.DockStyle.Left;
            this.separator3.Location = new System.Drawing.Point(209, 0);
            this.separator3.Name = "separator3";
            this.separator3.Size = new System.Drawing.Size(1, 13);
            this.separator3.TabIndex = 13;
            this.separator3.TabStop = false;
            this.separator3.Text = "separator3";
            // 
            // separator2
            // 
            this.separator2.Dock = System.Windows.Forms.DockStyle.Left;
            this.separator2.Location = new System.Drawing.Point(141, 0);
            this.separator2.Name = "separator2";
            this.separator2.Size = new System.Drawing.Size(1, 13);
            this.separator2.TabIndex = 11;
            this.separator2.TabStop = false;
            this.separator2.Text = "separator2";
            // 
            // lblNavWaitting
            // 
            this.lblNavWaitting.AutoSize = true;
            this.lblNavWaitting.BackColor = System.Drawing.Color.Transparent;
            this.lblNavWaitting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNavWaitting.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNavWaitting.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNavWaitting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNavWaitting.Location = new System.Drawing.Point(74, 0);
            this.lblNavWaitting.Name = "lblNavWaitting";
            this.lblNavWaitting.Size = new System.Drawing.Size(67, 13);
            this.lblNavWaitting.TabIndex = 1;
            this.lblNavWaitting.Tag = "1";
            this.lblNavWaitting.Text = "等待中(0)";
            this.lblNavWaitting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNavWaitting.Click += new System.EventHandler(this.OnNavClick);
            // 
            // separator1
            // 
            this.separator1.Dock = System.Windows.Forms.DockStyle.Left;
            this.separator1.Location = new System.Drawing.Point(73, 0);
            this.separator1.Name = "separator1";
            this.separator1.Size = new System.Drawing.Size(1, 13);
            this.separator1.TabIndex = 9;
            this.separator1.TabStop = false;
            this.separator1.Text = "separator2";
            // 
            // pnlItems
            // 
            this.pnlItems.AutoScroll = true;
            this.pnlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItems.Location = new System.Drawing.Point(0, 39);
            this.pnlItems.Name = "pnlItems";
            this.pnlItems.Size = new System.Drawing.Size(824, 348);
            this.pnlItems.TabIndex = 4;
            // 
            // PostMarketingStatusBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(826, 466);
            this.Name = "PostMarketingStatusBox";
            this.ShowMinimizeBox = false;
            this.Text = "快速营销状态";
            this.pnl_Container.ResumeLayout(false);
            this.pnlPageControl.ResumeLayout(false);
            this.pnlTab.ResumeLayout(false);
            this.pnlTabTitle.ResumeLayout(false);
            this.pnlTabTitle.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
