/*
 * Runs the example program end to end and checks its two windows. Logging is configured, the
 * in-process server is running and a current user is set before `OpenWindows` is called. The
 * returned status box must be the singleton instance, and the attention-details form must list the
 * two dealers the server returns. Both forms are then disposed.
 */
using System.Linq;
using System.Windows.Forms;
using UI.Forms;
using Utility;
using Xunit;

namespace Tests
{
    /// <summary>
    /// E1: the example fills and shows both windows with the stand-in's data.
    /// </summary>
    public class ExampleTests
    {
        [Fact]
        public void E1_example_opens_both_windows_filled()
        {
            TestHost.ConfigureLog();
            // Reading `Server` starts it if needed, so the example's requests have something to
            // answer them.
            Assert.NotNull(TestHost.Server);
            Global.SetCurrentUser(new User { user_passport = "zhangsan" });
            var box = Example.Program.OpenWindows();
            Assert.Same(PostMarketingStatusBox.Instance, box);
            Assert.True(box.Visible);
            Assert.Equal(10, box.WaittingCount);
            Assert.Equal(6, box.SuccessedCount);
            Assert.Equal(16, box.ItemsCount);
            var details = Application.OpenForms.OfType<CarAttentionDetails>().Single();
            Assert.Equal(new[] { "南京好车二手车", "广州天河车行" }, details.DataSource.Select(p => p.BusinessName));
            details.Dispose();
            box.Dispose();
        }
    }
}
