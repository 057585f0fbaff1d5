/*
 * Holds JSON data objects for pictures, car lists, site car mappings, upload results and short
 * trim entries, mapped to the server's keys with Newtonsoft attributes. LorririaPicInfo stores a
 * picture's path and rebuilds the full URL from a fixed base address, with equality and ordering
 * taken from its ID. WebSiteCarInfo carries a site's brand, model, year and trim names and IDs.
 * Its equality looks only at model and trim names, and it uses that to choose an add reason code.
 * It also posts and fetches car mappings through URLs from ConfigOpts, decoding GBK replies. The
 * other classes only hold deserialized values.
 */
using Newtonsoft.Json;
using System;

namespace Utility
{
    /// <summary>
    /// JsonObject defaults to opting members in, so PicType and PicUrl, which have no JsonProperty,
    /// are still serialized under their own property names.
    /// </summary>
    [JsonObject]
    public class LorririaPicInfo : IEquatable<LorririaPicInfo>, IComparable<LorririaPicInfo>
    {
        /// <summary>
        /// The fixed absolute base that PicUrl resolves against and that every stored path is
        /// relative to.
        /// </summary>
        private const string baseUrl = "http://auto.example/";
        private string m_id;
        private string m_type;
        private string m_picType;
        private string m_picName;

        /// <summary>
        /// 图片ID   <para>JSON KEY=id</para>
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string ID
        {
            set { m_id = value; }
            get { return m_id; }
        }
        /// <summary>
        /// 网站的图片类型   <para>JSON KEY=sc_type</para>
        /// </summary>
        [JsonProperty(PropertyName = "sc_type")]
        public string InfoType
        {
            set { m_type = value; }
            get { return m_type; }
        }
        /// <summary>
        /// 图片类型   <para>格式定义为：1-网店外观图；2-网店内饰图</para>
        /// </summary>
        public string PicType
        {
            set { m_picType = value; }
            get { return m_picType; }
        }
        /// <summary>
        /// 图片完整URL
        /// </summary>
        public string PicUrl
        {
            get
            {
                if (string.IsNullOrEmpty(PicName)) return null;
                // An absolute PicName replaces the base when combined, and a path such as
                // "/img/a.jpg" is placed under the base host. An empty name yields null.
                var baseUri = new Uri(new Uri(baseUrl, UriKind.Absolute), new Uri(PicName, UriKind.RelativeOrAbsolute));
                return baseUri.AbsoluteUri;
            }
            set
            {
                // Only AbsolutePath is kept, so any host and query string are dropped. A relative
                // "img/a.jpg" is resolved against the base and stored as "/img/a.jpg".
                var baseUri = new Uri(new Uri(baseUrl, UriKind.Absolute), new Uri(value, UriKind.RelativeOrAbsolute));
                PicName = baseUri.AbsolutePath;
            }
        }
        /// <summary>
        /// 图片名，该名称是去掉协议域名的图片http地址   <para>JSON KEY=sc_value</para>
        /// </summary>
        [JsonProperty(PropertyName = "sc_value")]
        public string PicName
        {
            set { m_picName = value; }
            get { return m_picName; }
        }

        /// <summary>
        /// IDs match ignoring case. An empty ID on either side makes two different instances
        /// unequal, even when both IDs are empty.
        /// </summary>
        public bool Equals(LorririaPicInfo other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            if (string.IsNullOrEmpty(ID)) return false;
            if (string.IsNullOrEmpty(other.ID)) return false;
            return ID.Equals(other.ID, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            // A non-numeric ID hashes to 0. This stays consistent with Equals because IDs that
            // differ only in case parse the same way.
            var result = 0;
            int.TryParse(ID, out result);
            return result;
        }

        #region Sortable
        public int CompareTo(LorririaPicInfo other)
        {
            // Null sorts before every instance.
            if (other == null) return 1;
            int id, otherId;
            // When both IDs parse as integers they compare numerically, so "9" sorts before "10"
            // even though "9" is greater as text.
            if (int.TryParse(ID, out id) && int.TryParse(other.ID, out otherId))
            {
                return id.CompareTo(otherId);
            }
            // If either ID is not an integer, the comparison falls back to culture-sensitive
            // string ordering.
            return ID.CompareTo(other.ID);
        }
        #endregion
    }

    /// <summary>
    /// 车型简化信息返回结果
    /// </summary>
    [JsonObject]
    public class CarSimpleResJson
    {
        private string m_status;
        private int m_totalCount;
        /// <summary>
        /// When the reply has no CARS key the list stays null, so callers must check it before
        /// enumerating.
        /// </summary>
        private System.Collections.Generic.List<Car> m_carSimpleList;
        /// <summary>
        /// 状态   <para>JSON KEY=STATUS</para>
        /// </summary>
        [JsonProperty(PropertyName = "STATUS")]
        public string Status
        {
            set { m_status = value; }
            get { return m_status; }
        }
        /// <summary>
        /// 总数   <para>JSON KEY=TOTAL</para>
        /// </summary>
        [JsonProperty(PropertyName = "TOTAL")]
        public int TotalCount
        {
            set { m_totalCount = value; }
            get { return m_totalCount; }
        }
        /// <summary>
        /// 车型简化列表   <para>JSON KEY=CARS</para>
        /// </summary>
        [JsonProperty(PropertyName = "CARS")]
        public System.Collections.Generic.List<Car> CarSimpleList
        {
            set { m_carSimpleList = value; }
            get { return m_carSimpleList; }
        }
    }

    #region 网站车型关联关系信息

    /// <summary>
    /// 网站车型信息
    /// </summary>
    [JsonObject]
    public class WebSiteCarInfo : Result
    {
        private string m_websiteBrandId;
        private string m_websiteBrandName;
        private string m_websiteSubBrandId;
        private string m_websiteSubBrandName;
        private string m_websiteModelId;
        private string m_websiteModelName;
        private string m_websiteYearId;
        private string m_websiteYearName;
        private string m_websiteTrimId;
        private string m_websiteTrimName;
        private string m_addReason;
        /// <summary>
        /// This flag has no JSON key mapping. Upload refuses to send unless it is true.
        /// </summary>
        private bool isRecord;

        /// <summary>
        /// 参考网站品牌Id  <para>JSON key=w_bid</para>
        /// </summary>
        [JsonProperty(PropertyName = "w_bid")]
        public string BrandId
        {
            set { m_websiteBrandId = value; }
            get { return m_websiteBrandId; }
        }
        /// <summary>
        /// 车系品牌名(对应网站品牌字段)
        /// </summary> 
        [JsonProperty(PropertyName = "w_bname")]
        public string BrandName
        {
            set { m_websiteBrandName = value; }
            get { return m_websiteBrandName; }
        }
        /// <summary>
        /// 参考网站子品牌Id  <para>JSON key=w_sid</para>
        /// </summary>
        [JsonProperty(PropertyName = "w_sid")]
        public string SubBrandId
        {
            set { m_websiteSubBrandId = value; }
            get { return m_websiteSubBrandId; }
        }
        /// <summary>
        /// 子品牌名(对应网站子品牌字段)
        /// </summary>
        [JsonProperty(PropertyName = "w_sname")]
        public string SubBrnadName
        {
            set { m_websiteSubBrandName = value; }
            get { return m_websiteSubBrandName; }
        }
        /// <summary>
        /// 参考网站车型id  <para>JSON key=w_mid</para>
        /// </summary>
        [JsonProperty(PropertyName = "w_mid")]
        public string ModelId
        {
            set { m_websiteModelId = value; }
            get { return m_websiteModelId; }
        }
        /// <summary>
        ///车系型号(对应网站车型字段)
        /// </summary> 
        [JsonProperty(PropertyName = "w_mname")]
        public string ModelName
        {
            set { m_websiteModelName = value; }
            get { return m_websiteModelName; }
        }
        /// <summary>
        /// 参考网站年款id
        /// </summary>
        [JsonProperty(PropertyName = "w_yid")]
        public string YearId
        {
            set { m_websiteYearId = value; }
            get { return m_websiteYearId; }
        }
        /// <summary>
        /// 年款名(对应网站年款字段)
        /// </summary>
        [JsonProperty(PropertyName = "w_yname")]
        public string YearName
        {
            set { m_websiteYearName = value; }
            get { return m_websiteYearName; }
        }
        /// <summary>
        /// 参考网站车型Id  <para>JSON key=w_tid</para>
        /// </summary>
        [JsonProperty(PropertyName = "w_tid")]
        public string TrimId
        {
            set { m_websiteTrimId = value; }
            get { return m_websiteTrimId; }
        }
        /// <summary>
        /// 车型描述(对应网站车型描述字段)
        /// </summary> 
        [JsonProperty(PropertyName = "w_tname")]
        public string TrimName
        {
            set { m_websiteTrimName = value; }
            get { return m_websiteTrimName; }
        }
        /// <summary>
        /// 匹配理由   <para>0自动 2车系调整 3车款调整 5新增</para>
        /// <para>JSON key = "add_reason"</para>
        /// </summary>
        [JsonProperty(PropertyName = "add_reason")]
        public string AddReason
        {
            set { m_addReason = value; }
            get { return m_addReason; }
        }
        /// <summary>
        /// 是否是自动匹配的记录
        /// </summary>
        public bool IsRecord
        {
            get { return isRecord; }
            set { isRecord = value; }
        }

        /// <summary>
        /// 品牌、车系、车型是否为空
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // Only the three names are checked, and each counts as empty when null or "". IDs and
            // the sub-brand name are ignored.
            return (string.IsNullOrEmpty(BrandName) && string.IsNullOrEmpty(ModelName)
                && string.IsNullOrEmpty(TrimName));
        }

        /// <summary>
        /// 获得修改或新增理由
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public string GetAddReson(WebSiteCarInfo info)
        {
            // The given info is compared with this instance. A null or empty info yields "0".
            if (info == null || info.IsEmpty()) return "0";   //如果为空，说明为新增，理由为0
            // Trim is checked before model, so when both differ the result is "3". A trim of "X"
            // against "x" counts as the same.
            if (!string.IsNullOrEmpty(info.TrimName))
            {
                if (!string.Equals(info.TrimName, this.TrimName, StringComparison.OrdinalIgnoreCase))   //如果车型不同，理由为3
                {
                    return "3";
                }
            }
            // This step is reached only when the trims match or info has no trim. An empty info
            // model name skips the check, and the method ends at "0".
            if (!string.IsNullOrEmpty(info.ModelName))
            {
                if (!string.Equals(info.ModelName, this.ModelName, StringComparison.OrdinalIgnoreCase))   //如果车系不同，理由为2
                {
                    return "2";
                }
            }
            return "0";   //否则为自动匹配
        }

        /// <summary>
        /// Hash uses the most specific non-empty name, ignoring case, as equality compares names.
        /// </summary>
        public override int GetHashCode()
        {
            if (!string.IsNullOrEmpty(TrimName)) return StringComparer.OrdinalIgnoreCase.GetHashCode(TrimName);
            if (!string.IsNullOrEmpty(ModelName)) return StringComparer.OrdinalIgnoreCase.GetHashCode(ModelName);
            return 0;
        }

        public override bool Equals(object obj)
        {
            // A non-WebSiteCarInfo argument becomes null through the "as" cast, so the result is
            // false.
            return this == (obj as WebSiteCarInfo);
        }

        public static bool operator ==(WebSiteCarInfo x, WebSiteCarInfo y)
        {
            // The casts to object make the null checks use reference comparison. Writing x == null
            // here would call this operator again without end.
            var xObj = (object)x;
            var yObj = (object)y;
            if (xObj == null || yObj == null) return xObj == yObj;
            // Brand names, IDs and year are ignored. A null name and "" are not equal under
            // string.Equals.
            if (!string.Equals(x.ModelName, y.ModelName, StringComparison.OrdinalIgnoreCase)) return false;
            if (!string.Equals(x.TrimName, y.TrimName, StringComparison.OrdinalIgnoreCase)) return false;
            return true;
        }

        public static bool operator !=(WebSiteCarInfo x, WebSiteCarInfo y)
        {
            var xObj = (object)x;
            var yObj = (object)y;
            // Mirrors operator == case by case, so the two operators always give opposite answers.
            if (xObj == null || yObj == null) return xObj != yObj;
            if (!string.Equals(x.ModelName, y.ModelName, StringComparison.OrdinalIgnoreCase)) return true;
            if (!string.Equals(x.TrimName, y.TrimName, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }

        /// <summary>
        /// 上传车型关联关系
        /// </summary>
        /// <param name="websiteId">网站ID</param>
        /// <param name="c">车型</param>
        /// <returns>结果</returns>
        public bool Upload(string websiteId, Car c)
        {
            // Nothing is sent unless the car has a non-empty c.tid other than "0" and IsRecord is
            // set.
            if (c == null || string.IsNullOrEmpty(c.tid) || string.Equals(c.tid, "0") || !IsRecord) return false;
            try
            {
                var url = ConfigOpts.GetKeyOfValue("addCollectUrl");
                if (string.IsNullOrEmpty(url)) return false;
                var nvc = new System.Collections.Specialized.NameValueCollection();
                nvc.Add("key1", websiteId);
                // Each level is sent as "car value;site ID;site name", URL-encoded as UTF-8. The
                // model and trim fields below follow the same shape.
                var brand = string.Format("{0};{1};{2}", c.bid, this.BrandId, this.BrandName);
                nvc.Add("key2", System.Web.HttpUtility.UrlEncode(brand, System.Text.Encoding.UTF8));
                // key3 is always sent empty, and the sub-brand fields are not included.
                nvc.Add("key3", "");
                var model = string.Format("{0};{1};{2}", c.mid, this.ModelId, this.ModelName);
                nvc.Add("key4", System.Web.HttpUtility.UrlEncode(model, System.Text.Encoding.UTF8));
                var trim = string.Format("{0};{1};{2}", c.tid, this.TrimId, this.TrimName);
                nvc.Add("key5", System.Web.HttpUtility.UrlEncode(trim, System.Text.Encoding.UTF8));
                nvc.Add("key6", this.AddReason);

                WebClientEx req = WebClientEx.GetInstance();
                var bValue = req.UploadValues(url, nvc);
                // An empty reply counts as failure, and so does a reply that decodes to empty
                // text.
                if (bValue == null || bValue.Length == 0) return false;
                var result = System.Text.Encoding.GetEncoding("gbk").GetString(bValue);
                if (string.IsNullOrEmpty(result)) return false;
                WebSiteCarInfo replyJson = Global.FromJsonTo<WebSiteCarInfo>(result);
                // The method returns false only when the reply has Status "1" with an error
                // message. Every other parsed reply, whatever its Status, returns true.
                if (!string.IsNullOrEmpty(replyJson.Status) && replyJson.Status.Equals("1"))
                {
                    if (!string.IsNullOrEmpty(replyJson.ErrorMsg))
                    {
                        Log.Error(typeof(WebSiteCarInfo), replyJson.ErrorMsg);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Log.Error(typeof(WebSiteCarInfo), e);
            }
            return false;
        }

        /// <summary>
        /// 获取网站车型信息
        /// </summary>
        /// <param name="websiteId">网站ID</param>
        /// <param name="c">车型</param>
        /// <returns>返回网站的车型信息</returns>
        public static WebSiteCarInfo GetCarInfo(string websiteId, Car c)
        {
            try
            {
                var url = ConfigOpts.GetKeyOfValue("getCollectUrl");
                if (string.IsNullOrEmpty(url)) return null;
                var nvc = new System.Collections.Specialized.NameValueCollection();
                nvc.Add("key1", websiteId);
                // A null c throws here inside the try, so the failure is logged and null is
                // returned.
                nvc.Add("key2", c.bid);
                nvc.Add("key3", "");
                nvc.Add("key4", c.mid);
                nvc.Add("key5", c.tid);

                WebClientEx req = WebClientEx.GetInstance();
                var bValue = req.UploadValues(url, nvc);
                if (bValue == null || bValue.Length == 0) return null;
                var result = System.Text.Encoding.GetEncoding("gbk").GetString(bValue);
                if (string.IsNullOrEmpty(result)) return null;
                WebSiteCarInfo replyJson = Global.FromJsonTo<WebSiteCarInfo>(result);
                // Status "1" with an error message is logged and returns null. Status "1" without
                // a message falls through.
                if (replyJson != null && !string.IsNullOrEmpty(replyJson.Status) && replyJson.Status.Equals("1"))
                {
                    if (!string.IsNullOrEmpty(replyJson.ErrorMsg))
                    {
                        Log.Error(typeof(WebSiteCarInfo), replyJson.ErrorMsg);
                        return null;
                    }
                }
                // The parsed reply is returned whatever its Status, so callers must check Status
                // themselves.
                return replyJson;
            }
            catch (Exception e)
            {
                Log.Error(typeof(WebSiteCarInfo), e);
            }
            return null;
        }
    }

    #endregion

    /// <summary>
    /// 图片上传返回结果
    /// </summary>
    [JsonObject]
    public class Cz2ScResultJson
    {
        private string m_return;
        /// <summary>
        /// Height and width are kept as strings, so callers must parse them to use them as numbers.
        /// </summary>
        private string m_height;
        private string m_name;
        private string m_width;
        private string m_md5;
        private string m_img;

        /// <summary>
        /// 结果   <para>返回上传结果 成功返回的是string ("1")！</para>
        /// </summary>
        [JsonProperty(PropertyName = "ret")]
        public string Resulte
        {
            set { m_return = value; }
            get { return m_return; }
        }
        /// <summary>
        /// 图片高像素
        /// </summary>
        [JsonProperty(PropertyName = "height")]
        public string Height
        {
            set { m_height = value; }
            get { return m_height; }
        }
        /// <summary>
        /// 图片名
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name
        {
            set { m_name = value; }
            get { return m_name; }
        }
        /// <summary>
        /// 图片宽像素
        /// </summary>
        [JsonProperty(PropertyName = "width")]
        public string Width
        {
            set { m_width = value; }
            get { return m_width; }
        }
        /// <summary>
        /// md5值
        /// </summary>
        [JsonProperty(PropertyName = "md5")]
        public string Md5
        {
            set { m_md5 = value; }
            get { return m_md5; }
        }
        /// <summary>
        /// 图片路径
        /// </summary>
        [JsonProperty(PropertyName = "img")]
        public string Img
        {
            set { m_img = value; }
            get { return m_img; }
        }
    }

    /// <summary>
    /// 重写车型简易列表对象
    /// </summary>
    [JsonObject]
    public class Trim
    {
        /// <summary>
        /// Starts at 0, so a JSON object without "i" deserializes with i equal to 0.
        /// </summary>
        private int _i = 0;
        [JsonProperty]
        public int i
        {
            get
            {
                return _i;
            }
            set
            {
                _i = value;
            }
        }

        /// <summary>
        /// Starts as "", so a missing "n" leaves an empty string rather than null.
        /// </summary>
        private string _n = "";
        [JsonProperty]
        public string n
        {
            get
            {
                return _n;
            }
            set
            {
                _n = value;
            }
        }

    }

}
