/*
 * Exercises the library calls that talk to the HTTP server named in the settings, which `TestHost`
 * starts in-process. The constructor configures logging, takes the shared server and sets the
 * current user whose passport the requests carry. Facts read back what the server received through
 * its `Batches` list, locking it while they query it. `QueueContext` lets the async catalogue
 * calls finish on the test thread: it collects posted callbacks and runs them in a loop until the
 * expected result is set.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Utility;
using Utility.Common;
using Utility.Common.LogicHelper;
using Utility.Data;
using Utility.Data.WebSite;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The server-backed jobs of 001_Utility (U2-U11, U13), against the stand-in started in-process.
    /// </summary>
    public class ServerJobsTests
    {
        /// <summary>
        /// The shared instance from `TestHost`; only U9 stops it, and reading `TestHost.Server`
        /// there starts it again.
        /// </summary>
        private readonly Backend.Server server;

        public ServerJobsTests()
        {
            TestHost.ConfigureLog();
            server = TestHost.Server;
            // Every request below carries this user's passport; U2 checks that the passport
            // arrives with the log batch.
            Global.SetCurrentUser(new User { user_passport = "zhangsan" });
        }

        /// <summary>
        /// Runs what the async calls post to the calling thread's context, on this thread.
        /// </summary>
        private class QueueContext : SynchronizationContext
        {
            /// <summary>
            /// A blocking queue, so callbacks posted from the download thread can be taken on the
            /// test thread without further locking.
            /// </summary>
            public readonly BlockingCollection<Action> Posted = new BlockingCollection<Action>();

            public override void Post(SendOrPostCallback d, object state)
            {
                // Wraps the callback instead of running it, so it runs later on whichever thread
                // calls `RunUntil`.
                Posted.Add(() => d(state));
            }

            /// <summary>
            /// The download's completion is posted here too, then the callback it posts.
            /// </summary>
            public void RunUntil(Func<bool> done)
            {
                Action action;
                while (!done())
                {
                    // Waits at most five seconds for each post, so a lost completion fails the
                    // test instead of hanging it.
                    Assert.True(Posted.TryTake(out action, 5000), "nothing was posted to the calling thread");
                    action();
                }
            }
        }

        private List<string> BatchesWith(string text)
        {
            // Locks `Batches` while reading because the server adds to it as requests arrive; it
            // returns only the message field of each matching batch.
            lock (server.Batches) return server.Batches.Where(b => b["message"].Contains(text)).Select(b => b["message"]).ToList();
        }

        [Fact]
        public void U2_errors_reach_cjbatch_in_one_batch_and_exit_sends_the_rest()
        {
            // A GUID marker separates this run's log lines from any other messages in the server's
            // batch list.
            var mark = Guid.NewGuid().ToString("N");
            // Five distinct errors are logged, then the fifth is repeated; only five entries with
            // the marker are expected, so the repeated text adds no sixth entry.
            for (int i = 0; i < 5; i++) Log.Error(typeof(ServerJobsTests), mark + "错误" + i);
            Log.Error(typeof(ServerJobsTests), mark + "错误4");
            // Waits up to five seconds (50 tries of 100 ms) for the batch to reach the server.
            for (int i = 0; i < 50 && BatchesWith(mark).Count == 0; i++) Thread.Sleep(100);
            var batch = BatchesWith(mark).Single();
            // Entries in a batch message are separated by `^^`. Each entry starts with the logging
            // type's full name and a dash, as the next assertion shows.
            var entries = batch.Split(new[] { "^^" }, StringSplitOptions.None).Where(p => p.Contains(mark)).ToList();
            Assert.Equal(5, entries.Count);
            Assert.StartsWith("Tests.ServerJobsTests-" + mark + "错误0", entries[0]);
            // Finds the whole batch record so its passport and type fields can be checked, not
            // only its message.
            var sent = server.Batches.Last(b => b["message"] == batch);
            Assert.Equal("zhangsan", sent["passport"]);
            Assert.Equal("100", sent["type"]);

            // No polling follows `ExitSendMessage`, so it must deliver the pending
            // element-not-found entry before returning. That entry's text puts a fixed prefix
            // before the given name.
            Log.ElementFindError(typeof(ServerJobsTests), mark + "按钮");
            Log.ExitSendMessage();
            Assert.Contains(BatchesWith(mark + "按钮"), m => m.Contains("未能找到" + mark + "按钮"));
            // `LogInfoData` sorts by its `Info` text, so b, c, a comes out as abc.
            var sorted = new List<LogInfoData> { new LogInfoData { Info = "b" }, new LogInfoData { Info = "c" }, new LogInfoData { Info = "a" } };
            sorted.Sort();
            Assert.Equal("abc", string.Concat(sorted.Select(e => e.Info)));
        }

        [Fact]
        public void U3_own_cars_by_type_and_other_dealers_cars_page_by_page()
        {
            // Page 1 of the user's own sale cars holds five cars, all of type 1. Indexing past the
            // last car gives null rather than throwing.
            var cars = new CarCollection();
            cars.init(1, SC_Type.Sale);
            Assert.Equal(5, cars.Count);
            Assert.Equal(new[] { "1001", "1005", "1009", "1038", "1042" }, cars.CarsList.Select(c => c.id));
            Assert.All(cars.CarsList, c => Assert.Equal("1", c.Sc_type));
            Assert.Equal("宝马3系-2.0T 舒适型", cars[0].GetCarName());
            Assert.Equal("1.15", cars[0].lc);
            Assert.Null(cars[5]);

            // For other dealers' cars, `Count` is the server's total (28) while `CarsList` holds
            // only the current page: 20 on page 1, the remaining 8 on page 2 and none on page 3.
            cars.initBCarSources(1);
            Assert.Equal(28, cars.Count);
            Assert.Equal(20, cars.CarsList.Count);
            cars.initBCarSources(2);
            Assert.Equal(8, cars.CarsList.Count);
            // Every car on the second page belongs to one of the two dealers the server knows.
            Assert.Equal(8, cars.FindAll(c => c.BN == "南京好车二手车" || c.BN == "广州天河车行").Count);
            Assert.Equal("11.35", cars.CarsList.First(c => c.id == "1030").lc);
            cars.initBCarSources(3);
            Assert.Empty(cars.CarsList);
        }

        [Fact]
        public void U4_car_details_are_mapped_to_local_codes()
        {
            // `GetDetailInfo` fetches car 1005 by id, and the server's values come back as the
            // local codes asserted below.
            var car = new Car { id = "1005" }.GetDetailInfo();
            Assert.Equal("1", car.wysid);
            Assert.Equal("4", car.pf);
            Assert.Equal("1", car.obd);
            Assert.Equal("手动", car.bsx);
            Assert.Equal("2.56", car.lc);
            Assert.Equal("11", car.sf);
            Assert.Equal("朝阳区", car.cs);
            Assert.Equal("1000", car.Sc_type);
            Assert.Equal("0", car.laba);
            // The two description parts are joined with the platform newline.
            Assert.Equal("车况良好" + Environment.NewLine + "一手车", car.zs);
            // The cover picture comes first in `lstPic`, and `CoverName` is its id with `.jpg`
            // appended.
            Assert.Equal(new[] { "100502", "100501", "100503" }, car.lstPic.Select(p => p.ID));
            Assert.Equal("100502.jpg", car.CoverName);
            // One picture of this car goes to `lstXSZ` instead of `lstPic`.
            Assert.Equal("100509", car.lstXSZ.Single().ID);
            // Each marketing record pairs a site id with a time; -1 is one of the site ids, as
            // U9's site list shows.
            Assert.Equal(new[] { "1@2026-12-06 11:00:00", "-1@2026-11-06 09:00:00" }, car.LstMarketing.Select(m => m.WebSiteID + "@" + m.Time));
            Assert.Equal("北京", car.shop_province);
            Assert.Equal("朝阳区", car.shop_city);
            Assert.Equal("http://127.0.0.1:8600/showPage?id=1005", car.ShowPageUrl);

            // An unknown id gives null instead of an empty car.
            Assert.Null(Car.GetDetailCarInfo("9999"));
        }

        [Fact]
        public void U4_emission_and_colour_rules()
        {
            // Car 1014 takes the emission branch that gives pf 4 and obd 1. Its colour text stays
            // as text, and its province and city come back as codes 32 and 3201.
            var withMark = Car.GetDetailCarInfo("1014");
            Assert.Equal("4", withMark.pf);
            Assert.Equal("1", withMark.obd);
            Assert.Equal("珍珠白", withMark.wysid);
            Assert.Equal("32", withMark.sf);
            Assert.Equal("3201", withMark.cs);
            // Car 1003 takes the other branch: pf 3 with obd 0 and colour code 3. Car 1004 is
            // expected to end with no `wysid` at all.
            var plain = Car.GetDetailCarInfo("1003");
            Assert.Equal("3", plain.pf);
            Assert.Equal("0", plain.obd);
            Assert.Equal("3", plain.wysid);
            Assert.Null(Car.GetDetailCarInfo("1004").wysid);
        }

        [Fact]
        public void U5_dealer_statistics_and_car_search_apply_the_filters()
        {
            // Filtering by a fragment of the business name leaves one dealer, whose `CHDCount` is
            // 22.
            var nanjing = BusinessStatistics.GetBusinessChdStatistics(Global.GetCurrentUser(), 1, new BusinessInfoQueryEventArgs { BusinessName = "南京" });
            Assert.Equal(1, nanjing.TotalCount);
            var dealer = nanjing.lstBusinessInfo.Single();
            Assert.Equal("南京好车二手车", dealer.BusinessName);
            Assert.Equal(22, dealer.CHDCount);
            // A null user is accepted here. A province code alone selects the other dealer, and
            // null query args return both dealers.
            Assert.Equal("广州天河车行", BusinessStatistics.GetBusinessChdStatistics(null, 1, new BusinessInfoQueryEventArgs { Province = "44" }).lstBusinessInfo.Single().BusinessName);
            Assert.Equal(2, BusinessStatistics.GetBusinessChdStatistics(null, 1, null).TotalCount);

            Assert.Equal(6, BusinessStatistics.GetChdCarsByPassport("d3").lstBusinessCarInfo.Count);
            // An empty passport gives null instead of an empty result.
            Assert.Null(BusinessStatistics.GetChdCarsByPassport(""));

            // `NoChoose` leaves price unfiltered, so brand 2 and province 32 alone pick these
            // eight cars, in id order.
            var audi = BusinessStatistics.GetChdCarsByConditions(1, new BusinessCarInfoQueryEventArgs { CHDPrice = ChdPrice.NoChoose, BrandID = "2", Province = "32" });
            Assert.Equal(new[] { "1012", "1013", "1017", "1018", "1022", "1023", "1027", "1028" }, audi.lstBusinessCarInfo.Select(c => c.id));
            Assert.All(audi.lstBusinessCarInfo, c => Assert.Equal("A奥迪", c.BrandName));
            Assert.Equal(7, BusinessStatistics.GetChdCarsByConditions(1, new BusinessCarInfoQueryEventArgs { CHDPrice = ChdPrice.MIANYI }).TotalCount);
            // With no matching car, `TotalCount` is 0 and the list is null rather than empty; null
            // args give a null result.
            var old = BusinessStatistics.GetChdCarsByConditions(1, new BusinessCarInfoQueryEventArgs { CHDPrice = ChdPrice.NoChoose, YearType = 1995 });
            Assert.Equal(0, old.TotalCount);
            Assert.Null(old.lstBusinessCarInfo);
            Assert.Null(BusinessStatistics.GetChdCarsByConditions(1, null));
        }

        [Fact]
        public void U6_catalogue_names_and_async_lists()
        {
            // Catalogue lookups by id; brand names keep their leading letter.
            Assert.Equal("A奥迪", Car.GetBrandNameById("2"));
            Assert.Equal("Q5", Car.GetModelNameById("2", "202"));
            Assert.Equal("AUDI", Car.GetBrandById("2").e);
            Assert.Equal(new[] { "2013年", "2015年" }, Car.GetTrimYearListByModelId("101").Select(y => y.Name));
            // Built from ids, the car name joins brand, model, year with 款, and trim with no
            // separators. With tid 0, `GetTrimName` instead takes the text after the dash in
            // `TrimName`.
            Assert.Equal("宝马X52015款2.0T 舒适型", new Car { bid = "1", mid = "101", yid = "2015", tid = "10121" }.GetCarName());
            Assert.Equal("xDrive35i", new Car { bid = "1", mid = "101", tid = "0", TrimName = "宝马X5-xDrive35i" }.GetTrimName());

            // Installs `QueueContext` on this thread so the async calls post their completions
            // here; the `finally` block restores the previous context for later facts.
            var context = new QueueContext();
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                var thread = Thread.CurrentThread;
                List<SubBrand> subBrands = null;
                // The callback must run on the test thread, which happens only when `RunUntil`
                // executes the posted work.
                Car.GetSubBrandsAsync(l => { Assert.Same(thread, Thread.CurrentThread); subBrands = l; });
                context.RunUntil(() => subBrands != null);
                Assert.Equal(new[] { "华晨宝马", "一汽奥迪", "上汽大众" }, subBrands.Select(s => s.Name));
                // Called after the sub-brand list has arrived, as this test orders it.
                Assert.Equal("一汽奥迪", Car.GetCorpNameById("202").Name);

                List<Brand> dealerBrands = null;
                // The first dealer brand query goes to the server, and its per-brand counts add up
                // to 22.
                Car.GetBrandQueryListAsync(false, SC_Flag.CHD, SC_Type.Sale, "32", "3201", l => dealerBrands = l);
                context.RunUntil(() => dealerBrands != null);
                Assert.Equal(22, dealerBrands.Sum(b => b.QueryCount));
                List<Brand> cached = null;
                // A second CHD query with another type and region hands back the same list object
                // with no `RunUntil`. The callback therefore ran before returning, served from the
                // cached CHD result whatever those arguments were.
                Car.GetBrandQueryListAsync(false, SC_Flag.CHD, SC_Type.Sell, "44", null, l => cached = l);
                Assert.Same(dealerBrands, cached);
                // A query with the `Default` flag is not served from that cache and needs another
                // posted completion.
                Car.GetBrandQueryListAsync(false, SC_Flag.Default, SC_Type.Sale, null, null, l => cached = l);
                context.RunUntil(() => cached != dealerBrands);
                Assert.Equal(5, cached.Sum(b => b.QueryCount));

                List<Brand> brands = null;
                // No `RunUntil` is used, so `GetBrandsAsync` must call back before returning; a
                // null callback must not throw.
                Car.GetBrandsAsync(l => brands = l);
                Assert.Equal(new[] { "B宝马", "A奥迪", "D大众" }, brands.Select(b => b.n));
                Car.GetBrandsAsync(null);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        [Fact]
        public void U7_watermark_upload_download_and_stamp()
        {
            // Work files go in a fresh temp directory. The stamp is solid red 100x40 and the photo
            // solid blue 800x600, so pixel colours show where the stamp landed.
            var dir = Path.Combine(Path.GetTempPath(), "u7-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var stampFile = Path.Combine(dir, "stamp.png");
            var photoFile = Path.Combine(dir, "photo.jpg");
            using (var stamp = new Bitmap(100, 40))
            {
                using (var g = Graphics.FromImage(stamp)) g.Clear(Color.Red);
                stamp.Save(stampFile, ImageFormat.Png);
            }
            using (var photo = new Bitmap(800, 600))
            {
                using (var g = Graphics.FromImage(photo)) g.Clear(Color.Blue);
                photo.Save(photoFile, ImageFormat.Jpeg);
            }

            // `Remark` packs two placement points and a quoted label separated by `|`; each point
            // is an X,Y pair.
            var item = new WatermarkItem { PicID = "wm1", FileName = stampFile, Remark = "{X=10,Y=20}|{X=750,Y=500}|\"角标\"", SubType = "1" };
            // After upload, the saved file name is expected to be the picture id plus `.png` under
            // `BaseDirectryPicture`.
            Assert.True(WatermarkManager.UploadWatermark(new List<WatermarkItem> { item }));
            var saved = WatermarkManager.GetWatermarkFileNameById("wm1");
            Assert.Equal(Path.Combine(WatermarkManager.BaseDirectryPicture, "wm1.png"), saved);
            // The downloaded watermark is read from the app domain data slot named `Watermark`.
            var downloaded = (Watermark)AppDomain.CurrentDomain.GetData("Watermark");
            Assert.StartsWith("http://127.0.0.1:8600/picture/", downloaded.Items.Single().PicUrl);
            // Both points parse into `ListPoint`, and the remark comes back unchanged.
            Assert.Equal(2, downloaded.Items.Single().ListPoint.Count);
            Assert.Equal(item.Remark, downloaded.Items.Single().Remark);

            // The stamped copy keeps the photo's 800 width. Pixel 60,40 lies inside the stamp
            // placed at 10,20, so it is red. The second point, 750,500, would push the
            // 100-pixel-wide stamp past the width (750 + 100 = 850), and that placement is
            // expected to be skipped, so 760,510 stays blue. The loose thresholds allow for JPEG
            // noise.
            using (var stamped = new Bitmap(new MemoryStream(WatermarkManager.WatermarkToBytes(photoFile))))
            {
                Assert.Equal(800, stamped.Width);
                var inside = stamped.GetPixel(60, 40);
                Assert.True(inside.R > 200 && inside.B < 60, inside.ToString());
                var skipped = stamped.GetPixel(760, 510);
                Assert.True(skipped.B > 200 && skipped.R < 60, skipped.ToString());
            }
            // A file that is not an image comes back as its raw bytes, unchanged.
            Assert.Equal(new byte[] { 1, 2, 3 }, WatermarkManager.WatermarkToBytes(WriteBytes(dir, new byte[] { 1, 2, 3 })));
        }

        private static string WriteBytes(string dir, byte[] bytes)
        {
            var file = Path.Combine(dir, "not-a-picture.bin");
            File.WriteAllBytes(file, bytes);
            return file;
        }

        [Fact]
        public void U8_marketing_log_and_not_yet_marketed_cars_of_a_site()
        {
            // Page 1 of site 1's marketing log holds six entries. `NoMarketing` gives as text the
            // count of cars not yet marketed there, which the second call below confirms as ten.
            var log = MarketingLoggingManager.GetMarketingLogging(1, "1");
            Assert.Equal(6, log.TotalCount);
            Assert.Equal("10", log.NoMarketing);
            Assert.Equal(new[] { "奥迪A6L-2.0T 豪华型", "宝马X5-2.0T 舒适型", "奥迪Q5-2.0T 豪华型" }, log.Logs.Take(3).Select(l => l.CarInfo));
            Assert.Equal(new[] { "出售", "在售", "刷新", "在售", "刷新", "删除" }, log.Logs.Select(l => l.CarStatusText));
            // `PriceText` shows the price with two decimals and a unit suffix.
            Assert.Equal("10.60万", log.Logs[0].PriceText);

            var notYet = NoMarketingManager.GetNoMarketing(1, "1");
            Assert.Equal(10, notYet.TotalCount);
            Assert.Equal(10, notYet.Count);
            Assert.Equal("宝马3系-2.0T 舒适型", notYet.Data[0].CarInfo);
            // The first car's info has the dash form, while the second is built from catalogue ids
            // as in U6; mileage and price get two decimals and their unit suffixes.
            Assert.Equal("奥迪Q52015款2.0T 舒适型", notYet.Data[1].CarInfo);
            Assert.Equal("1.86万公里", notYet.Data[1].MileageText);
            Assert.Equal("11.90万", notYet.Data[1].PriceText);
        }

        [Fact]
        public void U9_site_list_with_its_configuration()
        {
            // Clears the private static `lst` cache by reflection, so `lstWebSite` must load
            // again. With the server stopped, that load gives an empty list instead of throwing,
            // and reading `Server` afterwards starts a new server.
            typeof(SystemWebSiteConfig).GetField("lst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            TestHost.StopServer();
            Assert.Empty(SystemWebSiteConfig.lstWebSite);
            Assert.NotNull(TestHost.Server);
            // With the server back, the list loads, ordered -1, 1, 2, 3.
            var sites = SystemWebSiteConfig.lstWebSite;
            Assert.Equal(new[] { -1, 1, 2, 3 }, sites.Select(s => s.Id));
            Assert.Equal("示例车市", sites[0].Name);
            var city58 = sites[1];
            // The `sell` key maps to `SupportOptsType.Sell`, and this site has four option keys.
            Assert.Equal(SupportOptsType.Sell, city58.ConfigureInfo.SupportOptsTyps["sell"]);
            Assert.Equal(4, city58.ConfigureInfo.SupportOptsTyps.Count);
            // A site can store an option under the empty key.
            Assert.Equal((SupportOptsType)23, sites[2].ConfigureInfo.SupportOptsTyps[string.Empty]);
            Assert.Equal("http://city58.example/login", city58.Step[0].url);
            Assert.Equal(new[] { "个人:1", "商家:2" }, city58.DealerTypeList.Select(t => t.Key + ":" + t.Value));
            Assert.Equal("http://city58.example/", city58.ConfigureInfo.Host);
            // Setting only `ConfigureInfoStr` through JSON is enough to fill `DealerTypeList` from
            // the type elements in its XML.
            var loaded = "{\"ConfigureInfoStr\":\"<site><biz><type name='个人' value='1' /></biz></site>\"}".FromJsonTo<WebSite>();
            Assert.Equal("个人", loaded.DealerTypeList.Single().Key);
        }

        [Fact]
        public void U10_a_cars_record_on_a_site()
        {
            // Status 0 for site 1, which has a record of car 1002, and 1 for site 3. The raw JSON
            // contains the `car_id`, and a null user gives null.
            var record = WebSiteCarInfoManage.GetWebSiteCarInfo("1", "1002", Global.GetCurrentUser()).FromJsonTo<Result>();
            Assert.Equal("0", record.Status);
            Assert.Contains("\"car_id\":\"1002\"", WebSiteCarInfoManage.GetWebSiteCarInfo("1", "1002", Global.GetCurrentUser()));
            Assert.Equal("1", WebSiteCarInfoManage.GetWebSiteCarInfo("3", "1002", Global.GetCurrentUser()).FromJsonTo<Result>().Status);
            Assert.Null(WebSiteCarInfoManage.GetWebSiteCarInfo("1", "1002", null));
        }

        [Fact]
        public void U11_model_mapping_is_uploaded_and_read_back()
        {
            // The mapping is stored under site 2 for this brand, model and trim. Reading it back
            // for site 3 gives an empty mapping rather than null.
            var car = new Car { bid = "1", mid = "101", tid = "10120" };
            var mapping = new WebSiteCarInfo { BrandId = "w1", BrandName = "宝马", ModelId = "w101", ModelName = "X5", TrimId = "w9", TrimName = "xDrive35i 豪华型", AddReason = "5", IsRecord = true };
            Assert.True(mapping.Upload("2", car));
            var back = WebSiteCarInfo.GetCarInfo("2", car);
            Assert.Equal("0", back.Status);
            Assert.Equal(new[] { "w1", "宝马", "w101", "X5", "w9", "xDrive35i 豪华型", "5" }, new[] { back.BrandId, back.BrandName, back.ModelId, back.ModelName, back.TrimId, back.TrimName, back.AddReason });
            Assert.True(WebSiteCarInfo.GetCarInfo("3", car).IsEmpty());
            // Equality, which the `HashSet` uses, compares model and trim names ignoring case and
            // does not look at the id fields set on `mapping`.
            Assert.Contains(new WebSiteCarInfo { ModelName = "x5", TrimName = "XDRIVE35I 豪华型" }, new HashSet<WebSiteCarInfo> { mapping });
            // A mapping with only a brand id fails to upload.
            Assert.False(new WebSiteCarInfo { BrandId = "x" }.Upload("2", car));

            // `GetAddReson` compares this mapping with another: null gives 0, the same model with
            // another trim gives 3, another model gives 2, and equal names ignoring case give 0.
            Assert.Equal("0", mapping.GetAddReson(null));
            Assert.Equal("3", mapping.GetAddReson(new WebSiteCarInfo { ModelName = "x5", TrimName = "sDrive" }));
            Assert.Equal("2", mapping.GetAddReson(new WebSiteCarInfo { ModelName = "X6" }));
            Assert.Equal("0", mapping.GetAddReson(new WebSiteCarInfo { ModelName = "x5", TrimName = "XDRIVE35I 豪华型" }));
        }

        /// <summary>
        /// Asks for the given content encoding and checks that the server used it. `ReadResponse`
        /// is therefore exercised on plain, gzip and deflate bodies, each decoded as GBK and
        /// expected to match.
        /// </summary>
        private static string Fetch(string url, string acceptEncoding)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            if (acceptEncoding != null) request.Headers.Add(HttpRequestHeader.AcceptEncoding, acceptEncoding);
            var response = (HttpWebResponse)request.GetResponse();
            Assert.Equal(acceptEncoding ?? "", response.ContentEncoding);
            return PostBaseHandler.ReadResponse(response, Encoding.GetEncoding("gbk"));
        }

        [Fact]
        public void U13_read_plain_gzip_and_deflate_and_post_a_body()
        {
            var url = "http://127.0.0.1:8600/carDetail?id=1001";
            var plain = Fetch(url, null);
            Assert.Contains("宝马3系", plain);
            Assert.Equal(plain, Fetch(url, "gzip"));
            Assert.Equal(plain, Fetch(url, "deflate"));

            // The text is written as a multipart upload. Downloading the stored photo shows its
            // line endings as CRLF: `a\nb\r` comes back as `a\r\nb\r\n`.
            var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:8600/uploadPicture?type=1001");
            request.Method = "POST";
            PostBaseHandler.WriteMultipartBodyToRequest(request, "a\nb\r");
            var reply = PostBaseHandler.ReadResponse((HttpWebResponse)request.GetResponse()).FromJsonTo<RtnImageStr>();
            Assert.Equal("success", reply.code);
            // The JSON reply names the photo id used to download the upload again.
            using (var client = WebClientEx.GetInstance())
            {
                Assert.Equal("a\r\nb\r\n", Encoding.UTF8.GetString(client.DownloadData("http://127.0.0.1:8600/picture/" + reply.data.photo_id)));
            }
        }
    }
}
