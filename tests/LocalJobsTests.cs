/*
 * Tests the library pieces that need no server: settings lookup, the local file cache, MD5
 * hashing, the regex helpers, the login gate, error-type messages, the browser change monitor and
 * the user registry. The constructor configures logging, which `TestHost` does only once per
 * process. Apart from cache files and static settings, each fact builds and checks its own
 * objects, so the facts need no particular order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Utility;
using Utility.Common;
using Utility.Data.Enum;
using Utility.Data.WebSite;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs of 001_Utility that need no server: U1, U12, U13 (Md5Encode), U14-U18.
    /// </summary>
    public class LocalJobsTests
    {
        public LocalJobsTests()
        {
            TestHost.ConfigureLog();
        }

        [Fact]
        public void U1_settings_are_read_from_the_shipped_file()
        {
            // The `initCarSource` setting holds format placeholders that take page, type and t in
            // that order, as the formatted URL below shows.
            Assert.Equal("http://127.0.0.1:8600/cjbatch", ConfigOpts.GetKeyOfValue("cjbatch"));
            Assert.Equal("http://127.0.0.1:8600/initCarSource?page=2&type=1&t=9",
                string.Format(ConfigOpts.GetKeyOfValue("initCarSource"), 2, "1", 9));
            // An unknown key, and a key containing a quote character, both give an empty string
            // rather than null or an exception.
            Assert.Equal(string.Empty, ConfigOpts.GetKeyOfValue("noSuchKey"));
            Assert.Equal(string.Empty, ConfigOpts.GetKeyOfValue("a\"b"));
        }

        [Fact]
        public void U12_local_cache_round_trips_and_truncates()
        {
            // A GUID-based user name means no earlier run left a cache file behind, so the first
            // read must be null.
            var user = "u12-" + Guid.NewGuid().ToString("N");
            Assert.Null(LocalCarsManage.GetDataFromLocal(user));
            LocalCarsManage.SaveDataToLocal(user, "车源列表：很长的一段文字");
            // Saving a shorter text after a longer one must replace the whole file; a leftover
            // tail from the first save would fail the read-back.
            LocalCarsManage.SaveDataToLocal(user, "短文字");
            Assert.Equal("短文字", LocalCarsManage.GetDataFromLocal(user));
            // Removes this run's cache file from the cache root so repeated runs do not accumulate
            // files.
            File.Delete(Path.Combine(LocalCarsManage.root, user));

            var car = new Car { id = "c1", BrandName = "B宝马", lc = "12.35" };
            LocalCarsManage.SaveBCarSource(new List<Car> { car });
            var back = LocalCarsManage.GetBCarSourceFromLocal();
            Assert.Single(back);
            Assert.Equal("c1", back[0].id);
            // The brand name is stored with its leading letter; `BrandNameNoInitial` drops that
            // first character on read-back.
            Assert.Equal("宝马", back[0].BrandNameNoInitial);
            Assert.Equal("12.35", back[0].lc);
        }

        [Fact]
        public void U13_md5_is_lower_case_hex()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", PostBaseHandler.Md5Encode("abc"));
            // A null input gives null rather than the hash of an empty string.
            Assert.Null(PostBaseHandler.Md5Encode(null));
        }

        [Fact]
        public void U14_phone_email_and_unicode_text()
        {
            Assert.True(RegexHelper.IsPhoneNo("13812345678"));
            // Ten digits fail, and an eleven-digit number with 2 as its second digit also fails,
            // so the pattern checks more than length.
            Assert.False(RegexHelper.IsPhoneNo("1381234567"));
            Assert.False(RegexHelper.IsPhoneNo("12012345678"));
            Assert.True(RegexHelper.IsEmail("dealer.a@example.com"));
            Assert.False(RegexHelper.IsEmail("dealer.example.com"));
            Assert.Equal("车商中文", RegexHelper.UnicodeToGBK("车商\\u4e2d\\u6587"));
            Assert.Equal(string.Empty, RegexHelper.UnicodeToGBK("no escapes"));
            // Two matches are expected for the letter-digit pattern, so `A1` counts alongside
            // `b2`, and upper case letters match here.
            Assert.Equal(2, RegexHelper.GetCollection("A1b2", "[a-z]\\d").Count);
        }

        [Fact]
        public void U15_login_gate_lets_one_through_and_holds_the_rest()
        {
            // A gate built with 1 lets the first `WaitOne` through at once; the next caller is
            // held.
            var gate = new LoginSync(1);
            gate.WaitOne();
            var passed = new ManualResetEvent(false);
            var waiter = new Thread(() => { gate.WaitOne(); passed.Set(); });
            waiter.Start();
            // Polls up to 100 times at 20 ms (two seconds) until the second thread is counted as
            // waiting.
            for (int i = 0; i < 100 && gate.WaitingCount == 0; i++) Thread.Sleep(20);
            Assert.Equal(1, gate.WaitingCount);
            // After 100 ms the waiter must still be blocked.
            Assert.False(passed.WaitOne(100));
            // `Release` lets the held thread through, and the waiting count drops back to zero.
            gate.Release();
            Assert.True(passed.WaitOne(2000));
            Assert.Equal(0, gate.WaitingCount);

            // After `Reset`, a new `WaitOne` returns at once, so the thread finishes within the
            // two-second `Join`.
            gate.Reset();
            var free = new Thread(() => gate.WaitOne());
            free.Start();
            Assert.True(free.Join(2000));
        }

        [Fact]
        public void U16_error_type_description_overrides_the_message()
        {
            var result = new TBoolResult<string> { Message = "自定义" };
            Assert.Equal("自定义", result.Message);
            // Setting `ErrorType` replaces the custom message with that error type's description.
            result.ErrorType = ErrorType.LoginFailed;
            Assert.Equal("登录失败", result.Message);

            // The event args follow the same rule: the error type set after `Message` in the
            // initializer decides the message read back.
            var args = new MarketingStatusChangedEventArgs { Message = "原因", ErrorType = ErrorType.CarAddSucess };
            Assert.Equal("发布车源成功", args.Message);
        }

        [Fact]
        public void U17_notify_raises_html_text_changed()
        {
            // The monitor is built with a null browser and `Notify` is called through
            // `IHTMLChangeSink`, as a document would call it; exactly one `HtmlTextChanged` is
            // expected.
            var monitor = new WebBrowserMonitor(null);
            int raised = 0;
            monitor.HtmlTextChanged += (s, e) => raised++;
            ((mshtml.IHTMLChangeSink)monitor).Notify();
            Assert.Equal(1, raised);
        }

        [Fact]
        public void U18_user_registry_by_passport()
        {
            var users = new UserCollection();
            var known = new User { user_passport = "p1" };
            users.add(known);
            Assert.Same(known, users["p1"]);
            // Indexing an unknown passport creates a user with that passport and keeps it, so the
            // second lookup returns the same object.
            var created = users["p2"];
            Assert.Equal("p2", created.user_passport);
            Assert.Same(created, users["p2"]);
        }
    }
}
