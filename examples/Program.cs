/*
 * Example entry point. It configures log4net with its basic setup, sets a current user, and shows
 * two windows built from the server's data. The marketing status box is passed to Application.Run,
 * so closing it ends the message loop, and Log.ExitSendMessage runs after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using UI.CustomControls;
using UI.Forms;
using Utility;
using Utility.Common.LogicHelper;
using Utility.Data.WebSite;

namespace Example
{
    /// <summary>
    /// 示例主程序：完成主窗口对两个类库所做的事(服务器替身需已在运行)
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(Program).Assembly));
            // 登录成功后设置当前用户
            Global.SetCurrentUser(new User { user_passport = "zhangsan" });
            // The returned box is the main form. The attention details window is also shown, but
            // closing it alone does not end the loop.
            Application.Run(OpenWindows());
            Log.ExitSendMessage();
        }

        /// <summary>
        /// 打开快速营销状态窗口和车源关注详情窗口
        /// </summary>
        public static PostMarketingStatusBox OpenWindows()
        {
            // First throws InvalidOperationException when no configured site has a positive Id.
            var site = SystemWebSiteConfig.lstWebSite.First(p => p.Id > 0);
            var siteId = site.Id.ToString();
            var waitting = new List<uc_PostMarketingStatusItem>();
            // Only page 1 is requested. A null answer or null Data leaves the waiting list empty.
            var noMarketing = NoMarketingManager.GetNoMarketing(1, siteId);
            if (noMarketing != null && noMarketing.Data != null)
            {
                waitting = noMarketing.Data.Select(p => new uc_PostMarketingStatusItem
                {
                    Id = p.CarId,
                    Message = string.Format("{0}  {1}  {2}  等待营销到{3}", p.CarInfo, p.MileageText, p.PriceText, site.Name)
                }).ToList();
            }
            var successed = new List<uc_PostMarketingStatusItem>();
            // The same handling applies here: only page 1 of the site's log is read, and a null
            // answer leaves the list empty.
            var logging = MarketingLoggingManager.GetMarketingLogging(1, siteId);
            if (logging != null && logging.Logs != null)
            {
                successed = logging.Logs.Select(p => new uc_PostMarketingStatusItem
                {
                    Id = p.CarId,
                    Message = string.Format("{0}  {1}  {2}于{3}营销到{4}", p.CarInfo, p.PriceText, p.CarStatusText, p.OptTime, site.Name),
                    ShowClose = true
                }).ToList();
            }

            var box = PostMarketingStatusBox.Instance;
            box.AddRange(waitting);
            box.AddRange(successed);
            // 每个页签只显示窗口中还存在的任务
            Func<List<uc_PostMarketingStatusItem>, List<uc_PostMarketingStatusItem>> remaining = lst => box.Items.Where(lst.Contains).ToList();
            // The ongoing and failed tabs always show an empty list here.
            box.ShowOnGoing += (s, e) => box.DisplayItems = new List<uc_PostMarketingStatusItem>();
            box.ShowWaitting += (s, e) => box.DisplayItems = remaining(waitting);
            box.ShowFailed += (s, e) => box.DisplayItems = new List<uc_PostMarketingStatusItem>();
            box.ShowSuccessed += (s, e) => box.DisplayItems = remaining(successed);
            // Both counts are taken once from the initial lists and are not updated when items
            // leave the window.
            box.WaittingCount = waitting.Count;
            box.SuccessedCount = successed.Count;
            box.Show();
            box.RefreshCurrentPage();

            // If the statistics call gives null, the details window receives null instead of a
            // dealer list.
            var dealers = BusinessStatistics.GetBusinessChdStatistics(Global.GetCurrentUser(), 1, null);
            new CarAttentionDetails(dealers == null ? null : dealers.lstBusinessInfo).Show();
            return box;
        }
    }
}
