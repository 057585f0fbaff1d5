/*
 * Drives the WinForms windows in-process: the marketing status box with its pager and tabs, the
 * pager alone, the attention-details form, and the `ListControl` designer on a design surface.
 * Helpers find controls by name and raise the protected `OnClick` and `OnMouseHover` by
 * reflection. Modal prompts are answered by a timer that polls `Application.OpenForms`. Parallel
 * execution is disabled for the assembly, so these windows and the shared server are never used by
 * two tests at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UI.CustomControls;
using ListControl = UI.CustomControls.ListControl;
using UI.Design;
using UI.Forms;
using Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// W1-W3: the sub-windows and the ListControl designer of 002_UI, under Xvfb.
    /// </summary>
    public class WindowsTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants and demands exactly one match, so a renamed or duplicated
            // control fails the test at once.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static void Click(Control control)
        {
            // `Label` has no `PerformClick`, so the protected `OnClick` is invoked by reflection;
            // this raises `Click` as a user click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static List<uc_PostMarketingStatusItem> NewItems(int count, string prefix)
        {
            return Enumerable.Range(0, count).Select(i => new uc_PostMarketingStatusItem { Id = prefix + i, Message = "任务" + i }).ToList();
        }

        private static IEnumerable<string> Shown(PostMarketingStatusBox box)
        {
            // Treats items with a parent as the ones on the current page, ordered by `Top` into
            // screen order.
            return box.Items.Where(p => p.Parent != null).OrderBy(p => p.Top).Select(p => p.Id);
        }

        /// <summary>
        /// Answers the next prompt with the given button while the window waits on it.
        /// </summary>
        private static void AnswerPrompt(DialogResult answer)
        {
            // `Close` blocks in a modal prompt, so the tick runs inside that modal loop. It waits
            // until a `PromptBox` is open, stops itself and sets the answer, which ends the
            // prompt.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var prompt = Application.OpenForms.OfType<UI.PromptBox>().FirstOrDefault();
                if (prompt == null) return;
                timer.Stop();
                prompt.DialogResult = answer;
            };
            timer.Start();
        }

        [Fact]
        public void W1_status_window_pages_tabs_removes_and_confirms_closing()
        {
            var box = new PostMarketingStatusBox();
            var onGoing = NewItems(14, "g");
            var waiting = NewItems(3, "w");
            box.AddRange(onGoing);
            box.AddRange(waiting);
            int waitingLoads = 0;
            box.ShowOnGoing += (s, e) => box.DisplayItems = onGoing.ToList();
            box.ShowWaitting += (s, e) => { waitingLoads++; box.DisplayItems = waiting.ToList(); };
            box.Show();
            box.OnGoingCount = 14;
            box.WaittingCount = 3;
            box.DisplayItems = onGoing.ToList();

            var pager = Find<uc_PageControl>(box, "uc_PageControl1");
            // Fourteen items at six per page make three pages, and the newest item is shown first.
            Assert.Equal("共14个任务，当前第1页/共3页", pager.PageInfo);
            Assert.Equal(new[] { "g13", "g12", "g11", "g10", "g9", "g8" }, Shown(box));
            Find<Button>(pager, "btnNext").PerformClick();
            Assert.Equal(new[] { "g7", "g6", "g5", "g4", "g3", "g2" }, Shown(box));
            Find<Button>(pager, "btnNext").PerformClick();
            Find<Button>(pager, "btnNext").PerformClick();
            Assert.Equal(3, pager.CurrentPageNo);
            Assert.Equal(new[] { "g1", "g0" }, Shown(box));
            Assert.Equal("共14个任务，当前第3页/共3页", pager.PageInfo);
            // Removing two items leaves twelve, which is two pages, so the current page falls back
            // from 3 to 2.
            box.RemoveAt(onGoing[1]);
            box.RemoveAt(onGoing[0]);
            Assert.Equal(new[] { "g7", "g6", "g5", "g4", "g3", "g2" }, Shown(box));
            Assert.Equal("共12个任务，当前第2页/共2页", pager.PageInfo);

            // `Message` finds the item by id ignoring case: `G5` reaches `g5`.
            box.Message("G5", "正在发布车源");
            Assert.Equal("正在发布车源", box.FindItemAt("g5").Message);
            Assert.True(box.Exist("w1"));

            // Switching to the waiting tab raises `ShowWaitting` once, sets tab index 1 and puts
            // the pager back on page 1.
            Click(Find<Label>(box, "lblNavWaitting"));
            Assert.Equal(1, waitingLoads);
            Assert.Equal("1", box.CurrentTabIndex);
            Assert.Equal(1, pager.CurrentPageNo);
            Assert.Equal(new[] { "w2", "w1", "w0" }, Shown(box));

            // Clicking w1's close label removes it. `WaittingCount` and the tab text drop to 2,
            // while `OnGoingCount` and `ItemsCount` stay at 12 and 14.
            waiting[1].ShowClose = true;
            Click(Find<Label>(waiting[1], "lblClose"));
            Assert.Equal(new[] { "w2", "w0" }, Shown(box));
            Assert.Equal(2, box.WaittingCount);
            Assert.Equal("等待中(2)", Find<Label>(box, "lblNavWaitting").Text);
            Assert.Equal(12, box.OnGoingCount);
            Assert.Equal(14, box.ItemsCount);

            // While some items cannot be closed, `Close` asks for confirmation, and Cancel keeps
            // the window visible. Once every item shows its close label, `Close` hides the window
            // with no prompt.
            AnswerPrompt(DialogResult.Cancel);
            box.Close();
            Assert.True(box.Visible);
            box.Items.ForEach(p => p.ShowClose = true);
            box.Close();
            Assert.False(box.Visible);

            // `Instance` can be shown again after `Close`.
            PostMarketingStatusBox.Instance.Show();
            PostMarketingStatusBox.Instance.Close();
            PostMarketingStatusBox.Instance.Show();
            Assert.True(PostMarketingStatusBox.Instance.Visible);
            PostMarketingStatusBox.Instance.Dispose();
        }

        [Fact]
        public void W1_pager_stays_within_its_pages_and_reset_goes_back()
        {
            // With `PageCount` 3 on a fresh pager, Previous on page 1 reports 1 and Last reports
            // 3. A goto of 9 is clamped to 3, and non-numeric text raises no event.
            var pager = new uc_PageControl { PageCount = 3 };
            var form = new Form();
            form.Controls.Add(pager);
            form.Show();
            var pages = new List<int>();
            pager.PreviousPageClick += (s, e) => pages.Add(e.PageNo);
            pager.LastPageClick += (s, e) => pages.Add(e.PageNo);
            pager.GotoPageClick += (s, e) => pages.Add(e.PageNo);
            Find<Button>(pager, "btnPrevious").PerformClick();
            Find<Button>(pager, "btnLast").PerformClick();
            Find<TextBox>(pager, "txtPageNo").Text = "9";
            Find<Button>(pager, "btnGoto").PerformClick();
            Find<TextBox>(pager, "txtPageNo").Text = "二";
            Find<Button>(pager, "btnGoto").PerformClick();
            Assert.Equal(new[] { 1, 3, 3 }, pages);
            // `Reset` returns the pager to page 1.
            pager.Reset();
            Assert.Equal(1, pager.CurrentPageNo);
            form.Dispose();
        }

        [Fact]
        public void W1_minimising_raises_form_minimized_and_reset_clears_counters()
        {
            var box = new PostMarketingStatusBox();
            int minimized = 0;
            // Clicking the minimise label raises `FormMinimized`; `DoEvents` lets queued messages
            // run before the count is read.
            box.FormMinimized += (s, e) => minimized++;
            box.Show();
            box.AddRange(NewItems(2, "m"));
            box.FailedCount = 2;
            Click(Find<Label>(box, "lbl_Minimize"));
            Application.DoEvents();
            Assert.Equal(1, minimized);
            // `Reset` empties the items and rewrites the failed tab label to zero.
            box.Reset();
            Assert.Equal(0, box.ItemsCount);
            Assert.Equal("已失败(0)", Find<Label>(box, "lblNavFailed").Text);
            box.Dispose();
        }

        [Fact]
        public void W2_attention_details_one_line_per_dealer_with_spacing()
        {
            // Three dealers whose names differ in length check that the line spacing depends on
            // whether a line wraps.
            var list = new List<BusinessInfoCollect>
            {
                new BusinessInfoCollect { BusinessName = "北京一二三四五六七八九十名车行有限公司", Contact = "王经理", ContactNumber = "13812345678", AttentionTime = new DateTime(2026, 12, 1) },
                new BusinessInfoCollect { BusinessName = "A", Contact = "B", ContactNumber = "1", AttentionTime = new DateTime(2026, 12, 2) },
                new BusinessInfoCollect { BusinessName = "上海车商", Contact = "李", ContactNumber = "13912345678", AttentionTime = new DateTime(2026, 12, 3) },
            };
            var form = new CarAttentionDetails(list);
            form.Show();
            var labels = form.Controls.Find("label1", true).Cast<Label>().ToList();
            Assert.Equal(3, labels.Count);
            Assert.Equal("北京一二三四五六七八九十名车行有限公司 王经理于2026年12月01日关注了您的车源，请拨打电话13812345678与他联系。", labels[0].Text);
            // Labels start at 20. The long first line is expected to wrap to two lines (40) plus a
            // 20 gap, so the second label sits at 20 + 40 + 20 = 80.
            Assert.Equal(20, labels[0].Top);
            Assert.Equal(80, labels[1].Top);
            // The next top adds 40 when the text measures wider than 390 pixels, otherwise 20,
            // then the 20 gap.
            int expected = labels[1].Top + (TextRenderer.MeasureText(labels[1].Text, labels[1].Font).Width > 390 ? 40 : 20) + 20;
            Assert.Equal(expected, labels[2].Top);

            // Hovering a line sets the tooltip to that line's full text.
            typeof(Control).GetMethod("OnMouseHover", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(labels[2], new object[] { EventArgs.Empty });
            var tip = (ToolTip)typeof(CarAttentionDetails).GetField("toolTip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.Equal(labels[2].Text, tip.GetToolTip(labels[2]));
            form.Dispose();
        }

        [Fact]
        public void W3_list_control_designer_edits_columns()
        {
            // A `DesignSurface` rooted on a `Form` supplies the designer host and the change
            // service the column editor reports to.
            using (var surface = new DesignSurface(typeof(Form)))
            {
                var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                var list = (ListControl)host.CreateComponent(typeof(ListControl), "listControl1");
                // One column is created as a designer component and one as a plain object;
                // `AssociatedComponents` must still return both, in order.
                list.Columns.Add((ListColumn)host.CreateComponent(typeof(ListColumn), "colName"));
                list.Columns.Add(new ListColumn { HeaderText = "价格", Width = 60 });
                ((Form)host.RootComponent).Controls.Add(list);

                var designer = Assert.IsType<ListControlDesigner>(host.GetDesigner(list));
                Assert.Equal(list.Columns, designer.AssociatedComponents.Cast<ListColumn>());
                // The first smart-tag item is the edit-columns command.
                var item = (DesignerActionMethodItem)designer.ActionLists[0].GetSortedActionItems()[0];
                Assert.Equal("编辑列", item.DisplayName);

                var changed = new List<string>();
                var changes = (IComponentChangeService)surface.GetService(typeof(IComponentChangeService));
                changes.ComponentChanging += (s, e) => changed.Add("changing " + e.Member.Name);
                changes.ComponentChanged += (s, e) => changed.Add("changed " + e.Member.Name);
                // The column editor opens modally, so a timer accepts it with OK from inside its
                // message loop.
                var timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    var editor = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (editor == null) return;
                    timer.Stop();
                    editor.DialogResult = DialogResult.OK;
                };
                timer.Start();
                // Mono's DesignerActionMethodItem.Invoke is not implemented: call the member as the smart-tag panel does.
                var actions = designer.ActionLists[0];
                actions.GetType().GetMethod(item.MemberName).Invoke(actions, null);
                // Editing columns must be wrapped in `ComponentChanging` and `ComponentChanged`
                // for `Columns`, in that order.
                Assert.Equal(new[] { "changing Columns", "changed Columns" }, changed);
            }
        }
    }
}
