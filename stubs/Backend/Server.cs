// Stand-in for the dealer platform's server, which can't be had here. It listens on one local prefix
// (http://127.0.0.1:8600/ by default), loads its dealers, cars, brand catalogue and sites from data.json
// beside it, keeps what is posted to it in memory, and computes every answer from that data and the
// request. Answers are GBK text, gzip- (or deflate-) compressed when the request accepts it.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Backend
{
    public class Server
    {
        public const string DefaultPrefix = "http://127.0.0.1:8600/";
        private const int PageSize = 20;
        private static readonly Encoding Gbk = Encoding.GetEncoding("gbk");

        private readonly string prefix;
        private readonly HttpListener listener = new HttpListener();
        private readonly JObject data;
        private readonly object sync = new object();
        private readonly Dictionary<string, Func<Request, object>> routes;
        private readonly Dictionary<string, byte[]> pictures = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, JObject> mappings = new Dictionary<string, JObject>();
        private JArray watermarks = new JArray();

        /// <summary>
        /// The log batches posted to cjbatch, in order.
        /// </summary>
        public readonly List<NameValueCollection> Batches = new List<NameValueCollection>();

        private class Request
        {
            public NameValueCollection Values;
            public byte[] Body;
        }

        public Server(string prefix)
        {
            this.prefix = prefix;
            listener.Prefixes.Add(prefix);
            var dir = Path.GetDirectoryName(new Uri(typeof(Server).Assembly.CodeBase).LocalPath);
            data = JObject.Parse(File.ReadAllText(Path.Combine(dir, "data.json"), Encoding.UTF8));
            routes = new Dictionary<string, Func<Request, object>>(StringComparer.OrdinalIgnoreCase)
            {
                { "/systemConfig", r => new JObject { { "STATUS", "0" }, { "LIST", data["sites"] } } },
                { "/initCarSource", InitCarSource },
                { "/initBCarSource", InitBCarSource },
                { "/initBusinessStatistics", InitBusinessStatistics },
                { "/carDetail", CarDetail },
                { "/webSiteCarInfo", WebSiteCarInfo },
                { "/watermarkAdd", WatermarkAdd },
                { "/watermarkQuery", r => Ok(new JObject { { "DATA", new JArray(watermarks.Where(p => (string)p["type"] == r.Values["key1"])) } }) },
                { "/uploadPicture", UploadPicture },
                { "/carMarketingLogging", r => MarketingLog(r, true) },
                { "/carNoMarketing", r => MarketingLog(r, false) },
                { "/cjbatch", Collect },
                { "/getsub", r => new JArray(Corps.Select(c => new JObject { { "s", c["id"] }, { "n", c["n"] }, { "l", new JArray(c["b"].Select(m => new JObject { { "i", m["i"] } })) } })) },
                { "/brandQueryList", BrandQueryList },
                { "/carModel", CarModel },
                { "/brandlist", r => "var brandMods =\n[" + string.Join(",\n", data["brands"].Select(BrandLiteral)) + "]" },
                { "/addCollect", AddCollect },
                { "/getCollect", r => Ok(Mapping(r.Values["key1"], r.Values["key2"], r.Values["key4"], r.Values["key5"]) ?? new JObject()) },
            };
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(p => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                var request = new Request { Values = new NameValueCollection(context.Request.QueryString) };
                using (var ms = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(ms);
                    request.Body = ms.ToArray();
                }
                if ((context.Request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded"))
                {
                    request.Values.Add(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(request.Body), Encoding.UTF8));
                }
                var path = context.Request.Url.AbsolutePath;
                byte[] body = null;
                Func<Request, object> route;
                if (path.StartsWith("/picture/"))
                {
                    lock (sync) pictures.TryGetValue(path.Substring("/picture/".Length), out body);
                    response.ContentType = "application/octet-stream";
                }
                else if (routes.TryGetValue(path, out route))
                {
                    object answer;
                    lock (sync) answer = route(request);
                    body = Gbk.GetBytes(answer as string ?? JsonConvert.SerializeObject(answer));
                    response.ContentType = "text/plain; charset=gbk";
                }
                if (body == null)
                {
                    response.StatusCode = 404;
                    body = new byte[0];
                }
                var accept = context.Request.Headers["Accept-Encoding"] ?? "";
                var encoding = accept.Contains("gzip") ? "gzip" : accept.Contains("deflate") ? "deflate" : null;
                if (encoding != null)
                {
                    using (var ms = new MemoryStream())
                    {
                        using (var zip = encoding == "gzip" ? (Stream)new GZipStream(ms, CompressionMode.Compress) : new DeflateStream(ms, CompressionMode.Compress))
                        {
                            zip.Write(body, 0, body.Length);
                        }
                        body = ms.ToArray();
                    }
                    response.AddHeader("Content-Encoding", encoding);
                }
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }

        #region data

        private IEnumerable<JObject> Cars
        {
            get { return data["cars"].Cast<JObject>(); }
        }

        private IEnumerable<JObject> OwnCars
        {
            get { return Cars.Where(c => (string)c["dealer_id"] == (string)data["self"]); }
        }

        private IEnumerable<JObject> OtherCars
        {
            get { return Cars.Where(c => (string)c["dealer_id"] != (string)data["self"]); }
        }

        private IEnumerable<JToken> Corps
        {
            get { return data["brands"].SelectMany(b => b["s"]); }
        }

        private JObject Car(string id)
        {
            return Cars.FirstOrDefault(c => (string)c["id"] == id);
        }

        private JObject Dealer(string id)
        {
            return data["dealers"].Cast<JObject>().FirstOrDefault(d => (string)d["dealer_id"] == id);
        }

        private static JObject Ok(JObject answer)
        {
            answer["STATUS"] = "0";
            return answer;
        }

        private static int Int(string value, int defaultValue)
        {
            int n;
            return int.TryParse(value, out n) ? n : defaultValue;
        }

        private static decimal Number(JToken value)
        {
            decimal n;
            return decimal.TryParse((string)value, NumberStyles.Any, CultureInfo.InvariantCulture, out n) ? n : 0;
        }

        /// <summary>
        /// One page of 20 (page -1: all) with TOTAL, the count of all matches.
        /// </summary>
        private static JObject Page(IEnumerable<JToken> list, string page, string key)
        {
            var all = list.ToList();
            var pageNo = Int(page, 1);
            var items = pageNo == -1 ? all : all.Skip((Math.Max(pageNo, 1) - 1) * PageSize).Take(PageSize);
            return Ok(new JObject { { "TOTAL", all.Count }, { key, new JArray(items) } });
        }

        /// <summary>
        /// A car as the lists send it: its own keys, with its dealer, its cover picture and bid.
        /// </summary>
        private JObject Listed(JObject car)
        {
            var result = (JObject)car.DeepClone();
            var dealer = Dealer((string)car["dealer_id"]);
            var cover = car["pics"].FirstOrDefault(p => (string)p["power"] == "80") ?? car["pics"].FirstOrDefault();
            result["bid"] = car["brand_id"];
            result["dealer_name"] = dealer["com_shortname"];
            result["phone"] = dealer["phone"];
            result["picurl"] = cover == null ? null : cover["url"];
            return result;
        }

        #endregion

        #region cars and dealers

        private object InitCarSource(Request r)
        {
            return Page(OwnCars.Where(c => (string)c["flag1"] == r.Values["type"]).Select(Listed), r.Values["page"], "CARS");
        }

        private object InitBCarSource(Request r)
        {
            var q = r.Values;
            if (q["page"] == "-1") return Page(Cars.Where(c => (string)c["dealer_id"] == q["key"]).Select(Listed), "-1", "CARS");
            var cars = OtherCars.Where(c => q["key"] != "4" || (string)c["flag1"] == "4");
            Func<string, bool> has = key => !string.IsNullOrEmpty(q[key]);
            if (has("key3")) cars = cars.Where(c => (string)c["chdj"] == q["key3"]);
            if (has("key4")) cars = cars.Where(c => (DateTime)c["create_datetime"] >= DateTime.ParseExact(q["key4"], "yyyy/MM/dd", CultureInfo.InvariantCulture));
            if (has("key5")) cars = cars.Where(c => (DateTime)c["create_datetime"] < DateTime.ParseExact(q["key5"], "yyyy/MM/dd", CultureInfo.InvariantCulture).AddDays(1));
            if (has("key6")) cars = cars.Where(c => q["key6"] == "-1" ? Int((string)c["model_year"], 0) <= 1999 : (string)c["model_year"] == q["key6"]);
            if (has("key7")) cars = cars.Where(c => (string)c["license_province"] == q["key7"]);
            if (has("key8")) cars = cars.Where(c => (string)c["license_city"] == q["key8"]);
            if (has("key9")) cars = cars.Where(c => (string)c["brand_id"] == q["key9"]);
            if (has("key10")) cars = cars.Where(c => (string)c["model_id"] == q["key10"]);
            if (has("key11")) cars = cars.Where(c => (string)c["trimm_id"] == q["key11"]);
            // 里程(万公里)和年限(年)都是上限
            if (has("key12")) cars = cars.Where(c => Number(c["mileage"]) <= Int(q["key12"], 0) * 10000);
            if (has("key13")) cars = cars.Where(c => DateTime.Now.Year - Int((string)c["model_year"], 0) <= Int(q["key13"], 0));
            return Page(cars.Select(Listed), q["page"], "CARS");
        }

        private object InitBusinessStatistics(Request r)
        {
            var q = r.Values;
            var name = string.IsNullOrEmpty(q["key2"]) ? null : HttpUtility.UrlDecode(q["key2"], Encoding.UTF8);
            var dealers = data["dealers"].Cast<JObject>().Where(d => (string)d["dealer_id"] != (string)data["self"]).Select(d =>
            {
                var result = (JObject)d.DeepClone();
                var cars = Cars.Where(c => (string)c["dealer_id"] == (string)d["dealer_id"]).ToList();
                result["chd_counts"] = cars.Count;
                result["avg_price"] = cars.Count == 0 ? 0 : Math.Round(cars.Average(c => Number(c["sale_price"])), 2);
                return result;
            });
            if (name != null) dealers = dealers.Where(d => ((string)d["com_shortname"]).Contains(name));
            if (!string.IsNullOrEmpty(q["key3"])) dealers = dealers.Where(d => (decimal)d["avg_price"] <= decimal.Parse(q["key3"], CultureInfo.InvariantCulture));
            if (!string.IsNullOrEmpty(q["key4"])) dealers = dealers.Where(d => (string)d["address_province"] == q["key4"]);
            if (!string.IsNullOrEmpty(q["key5"])) dealers = dealers.Where(d => (string)d["address_city"] == q["key5"]);
            return Page(dealers, q["page"], "CARS");
        }

        private object CarDetail(Request r)
        {
            var car = Car(r.Values["id"]);
            if (car == null) return new JObject { { "STATUS", "1" }, { "RESULT", "车源不存在" } };
            var detail = (JObject)car.DeepClone();
            var dealer = Dealer((string)car["dealer_id"]);
            foreach (var key in new[] { "com_shortname", "contact_name", "phone", "address_province", "address_city", "address" }) detail[key] = dealer[key];
            detail["shop_pro"] = dealer["address_province"];
            detail["shop_city"] = dealer["address_city"];
            return Ok(new JObject { { "CAR", detail } });
        }

        private object WebSiteCarInfo(Request r)
        {
            var car = Car(r.Values["id"]);
            var web = car == null ? null : car["webs"].FirstOrDefault(w => (string)w["website_id"] == r.Values["site"]);
            if (web == null) return new JObject { { "STATUS", "1" }, { "ERRMSG", "该车源未在此网站营销" } };
            return Ok(new JObject { { "DATA", new JObject { { "car_id", car["id"] }, { "website_id", web["website_id"] }, { "time", web["time"] } } } });
        }

        /// <summary>
        /// A site's marketing log (the own cars marketed there) or its not-yet-marketed own cars; n counts the latter.
        /// </summary>
        private object MarketingLog(Request r, bool marketed)
        {
            var site = r.Values["key2"];
            Func<JObject, JToken> web = c => c["webs"].FirstOrDefault(w => (string)w["website_id"] == site);
            var statuses = new[] { "", "SALE", "SELL", "DELETE", "FLUSH" };
            var cars = OwnCars.Where(c => (web(c) != null) == marketed).Select(c =>
            {
                var item = (JObject)c.DeepClone();
                item["car_id"] = c["id"];
                item["opt_time"] = marketed ? web(c)["time"] : c["update_datetime"];
                item["car_status"] = statuses[Int((string)c["flag1"], 0)];
                return item;
            });
            var answer = Page(cars, r.Values["key1"], "DATA");
            answer["n"] = OwnCars.Count(c => web(c) == null);
            return answer;
        }

        #endregion

        #region pictures, watermarks, log batches, model mappings

        private object UploadPicture(Request r)
        {
            if (r.Body.Length == 0) return new JObject { { "code", "error" }, { "msg", "没有图片" } };
            var id = "p" + (pictures.Count + 1) + "-" + r.Values["type"];
            pictures[id] = r.Body;
            return new JObject { { "code", "success" }, { "msg", "" }, { "data", new JObject { { "photo_id", id } } } };
        }

        /// <summary>
        /// The posted set replaces the stored one; an "auto/photo" id names an uploaded picture.
        /// </summary>
        private object WatermarkAdd(Request r)
        {
            watermarks = new JArray(JArray.Parse(r.Values["key1"]).Select(p =>
            {
                var url = (string)p["id"];
                if (url.StartsWith("auto/")) url = prefix + "picture/" + url.Substring("auto/".Length);
                return new JObject { { "id", p["picid"] }, { "url", url }, { "type", p["type"] }, { "remark", p["desc"] }, { "sub_type", p["subtype"] } };
            }));
            return Ok(new JObject());
        }

        private object Collect(Request r)
        {
            Batches.Add(new NameValueCollection(r.Values));
            Console.WriteLine("[cjbatch] {0} ({1}): {2}", r.Values["passport"], r.Values["type"], r.Values["message"]);
            return Ok(new JObject());
        }

        /// <summary>
        /// A site's mapping of one of our brand, model and trim triples.
        /// </summary>
        private static string MappingKey(string siteId, string brandId, string modelId, string trimId)
        {
            return string.Join("|", siteId, brandId, modelId, trimId);
        }

        private JObject Mapping(string siteId, string brandId, string modelId, string trimId)
        {
            JObject mapping;
            mappings.TryGetValue(MappingKey(siteId, brandId, modelId, trimId), out mapping);
            return mapping;
        }

        private object AddCollect(Request r)
        {
            var parts = new[] { "key2", "key4", "key5" }.Select(k => HttpUtility.UrlDecode(r.Values[k] ?? "", Encoding.UTF8).Split(';')).ToList();
            if (parts.Any(p => p.Length != 3)) return new JObject { { "STATUS", "1" }, { "ERRMSG", "参数错误" } };
            mappings[MappingKey(r.Values["key1"], parts[0][0], parts[1][0], parts[2][0])] = new JObject
            {
                { "w_bid", parts[0][1] }, { "w_bname", parts[0][2] }, { "w_mid", parts[1][1] }, { "w_mname", parts[1][2] },
                { "w_tid", parts[2][1] }, { "w_tname", parts[2][2] }, { "add_reason", r.Values["key6"] }
            };
            return Ok(new JObject());
        }

        #endregion

        #region brand catalogue

        /// <summary>
        /// Type codes of the brand query: 1/4/6 the own cars on sale, sold, at a fair; 7 others' MYCD cars;
        /// 8 others' cars with attention; 5 others' cars in the province (and city).
        /// </summary>
        private object BrandQueryList(Request r)
        {
            var q = r.Values;
            IEnumerable<JObject> cars;
            switch (q["key1"])
            {
                case "1": cars = OwnCars.Where(c => (string)c["flag1"] == "1"); break;
                case "4": cars = OwnCars.Where(c => (string)c["flag1"] == "2"); break;
                case "6": cars = OwnCars.Where(c => (string)c["flag1"] == "3"); break;
                case "7": cars = OtherCars.Where(c => (string)c["flag1"] == "4"); break;
                case "8": cars = OtherCars.Where(c => (string)c["fav"] == "1"); break;
                case "5": cars = OtherCars.Where(c => (string)c["license_province"] == q["key2"] && (string.IsNullOrEmpty(q["key3"]) || (string)c["license_city"] == q["key3"])); break;
                default: cars = Enumerable.Empty<JObject>(); break;
            }
            var counts = cars.GroupBy(c => (string)c["model_id"]).ToDictionary(g => g.Key, g => g.Count());
            var brands = new JArray();
            foreach (var brand in data["brands"])
            {
                var corps = new JArray();
                foreach (var corp in brand["s"])
                {
                    var models = new JArray(corp["b"].Where(m => counts.ContainsKey((string)m["i"]))
                        .Select(m => new JObject { { "i", m["i"] }, { "n", m["n"] }, { "e", m["e"] }, { "QueryCount", counts[(string)m["i"]] } }));
                    if (models.Count > 0) corps.Add(new JObject { { "ID", corp["id"] }, { "n", corp["n"] }, { "b", models }, { "QueryCount", models.Sum(m => (int)m["QueryCount"]) } });
                }
                if (corps.Count > 0) brands.Add(new JObject { { "i", brand["i"] }, { "n", brand["n"] }, { "e", brand["e"] }, { "s", corps }, { "QueryCount", corps.Sum(c => (int)c["QueryCount"]) } });
            }
            return "var ModelList=" + brands.ToString(Formatting.None);
        }

        /// <summary>
        /// A model's years and trims as a script literal with bare keys m, l, y, t, i, n.
        /// </summary>
        private object CarModel(Request r)
        {
            var model = Corps.SelectMany(c => c["b"]).FirstOrDefault(m => (string)m["i"] == r.Values["id"]);
            if (model == null) return "{m:0,l:[]}";
            var years = model["years"].Select(y => "{y:" + y["y"] + ",t:[" + string.Join(",", y["t"].Select(t => "{i:" + t["i"] + ",n:" + JsonConvert.ToString((string)t["n"]) + "}")) + "]}");
            return "{m:" + model["i"] + ",l:[" + string.Join(",", years) + "]}";
        }

        /// <summary>
        /// A brand as a script literal with bare keys i, n, e, s, b and single quotes.
        /// </summary>
        private static string BrandLiteral(JToken brand)
        {
            Func<JToken, string> model = m => "{i:" + m["i"] + ",n:'" + m["n"] + "',e:'" + m["e"] + "'}";
            var corps = brand["s"].Select(c => "{n:'" + c["n"] + "',b:[" + string.Join(",", c["b"].Select(model)) + "]}");
            return "{i:" + brand["i"] + ",n:'" + brand["n"] + "',e:'" + brand["e"] + "',s:[" + string.Join(",", corps) + "]}";
        }

        #endregion
    }
}
