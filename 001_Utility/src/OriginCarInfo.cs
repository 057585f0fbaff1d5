/*
 * Maps a car record onto fields and properties whose JSON keys are set by Json.NET attributes, and
 * derives picture lists from one raw list. The private pics list is filled during deserialization,
 * and lstPic, lstXSZ, lstDJZ and lstInvoice each rebuild a fresh list of LorririaPicInfo from it
 * on every read. Three document picture types are split out by their numeric Type code, and the
 * rest are kept only for two Power values. LstMarketing's getter writes back into its backing
 * list, adding a fallback entry stamped with UpDateTime, so UpDateTime should be set before that
 * getter is first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Utility;

namespace Utility
{
    public class OriginCarInfo
    {
        /// <summary>
        /// Most string fields start as an empty string, so a key missing from the JSON leaves ""
        /// rather than null; a key present with JSON null still overwrites it with null.
        /// </summary>
        [JsonProperty("id")]
        public string id = "";
        [JsonProperty("brand_id")]
        public string bid = "";
        [JsonProperty("model_id")]
        public string mid = "";
        [JsonProperty("model_year")]
        public string yid = "";
        [JsonProperty("trimm_id")]
        public string tid = "";
        [JsonProperty("engine_size")]
        public string pl = "";
        [JsonProperty("trans_drv")]
        public string bsx = "";
        /// <summary>
        /// Without a JsonProperty attribute this public field is still read and written, under the
        /// key lxid.
        /// </summary>
        public string lxid = "";//车辆型号
        [JsonProperty("model_type")]
        public string categroy = "";

        [JsonProperty("brand_name")]
        public string BrandName { get; set; }
        [JsonProperty("model_name")]
        public string ModelName { get; set; }
        [JsonProperty("enter_trimm_name")]
        public string TrimName { get; set; }
        [JsonProperty("color")]
        public string ColorName { get; set; }
        [JsonProperty("environmental_standards")]
        public string pf = "";
        /// <summary>
        /// mileage, zs and Sc_type have no initializer, so they stay null when their keys are
        /// absent.
        /// </summary>
        [JsonProperty("mileage")]
        public string mileage;
        [JsonProperty("remark")]
        public string zs;

        [JsonProperty("flag1")]
        public string Sc_type;

        [JsonProperty("car_user_type")]
        public string ysc = "";
        [JsonProperty("license_province")]
        public string sf = "";
        [JsonProperty("license_city")]
        public string cs = "";
        [JsonProperty("car_use_nature")]
        public string xz = "";
        [JsonProperty("vin")]
        public string cjh = "";
        [JsonProperty("plate")]
        public string cph = "";
        [JsonProperty("first_license_date")]
        public string scsp = "";
        [JsonProperty("annual_inspection")]
        public string nj = "";
        [JsonProperty("relocation")]
        public string wq = "";

        [JsonProperty("sale_price")]
        public string yjg = "";
        [JsonProperty("car_config")]
        public string carAttrib = "";
        [JsonProperty("update_datetime")]
        public string operatortime_c = "";


        /// <summary>
        /// 原始车图片-分销
        /// </summary>
        [JsonProperty("pics")]
        private List<Belrefen2ScPicData> lst;
        /// <summary>
        /// 原始车图片-我们系统
        /// </summary>
        public List<LorririaPicInfo> lstPic
        {
            get
            {
                // A new list is built on every read, so changes made to the returned list are not
                // kept.
                List<LorririaPicInfo> source = new List<LorririaPicInfo>();
                if (lst == null || lst.Count == 0) return source;

                // Only pictures whose Power is exactly "50" or "80" pass; any other value, empty
                // or null, drops the picture from this list.
                List<Belrefen2ScPicData> newLst = lst.Where(p=>!string.IsNullOrEmpty(p.Power) && (p.Power.Equals("50") || p.Power.Equals("80"))).ToList();
                if (newLst != null && newLst.Count > 0)
                {
                    foreach (Belrefen2ScPicData pic in newLst)
                    {
                        // Pictures whose Type matches the XSZPicture, DJZPicture or InvoicePic
                        // code are skipped here because lstXSZ, lstDJZ and lstInvoice return them;
                        // pictures without a URL are skipped too.
                        if (!string.IsNullOrEmpty(pic.Type) && (pic.Type.Equals(((int)SC_Type.XSZPicture).ToString()) || pic.Type.Equals(((int)SC_Type.DJZPicture).ToString()) || pic.Type.Equals(((int)SC_Type.InvoicePic).ToString()))) continue;
                        if (string.IsNullOrEmpty(pic.PicUrl)) continue;
                        string picAngle = string.Empty;
                        // The angle is looked up among the values of
                        // CarInfo.lstCarPictureProperty; an empty Angle matches nothing, and a
                        // result with an empty Key is treated like no match, leaving PicType
                        // empty. Because the match compares Value, a found angle is copied through
                        // unchanged.
                        var keyValue = CarInfo.lstCarPictureProperty.Find(m => { if (string.IsNullOrEmpty(pic.Angle)) return false; return m.Value.Equals(pic.Angle); });
                        if (!string.IsNullOrEmpty(keyValue.Key)) picAngle = keyValue.Value;
                        // Example: Power "80" with a URL and an unmatched Angle gives PicType ""
                        // and InfoType the IndexPic code as a string; Power "50" gives the Picture
                        // code instead.
                        source.Add(new LorririaPicInfo { ID = pic.PicID, PicType = picAngle, InfoType = ((int)(pic.Power=="80" ? SC_Type.IndexPic : SC_Type.Picture)).ToString(), PicName = pic.PicUrl });
                    }
                    return source;
                }
                return source;
            }
            // The setter discards its value, so this list is derived from lst only.
            private set { }
        }
        public List<LorririaPicInfo> lstXSZ
        {
            get
            {
                List<LorririaPicInfo> originlstXSZ = new List<LorririaPicInfo>();
                if (lst == null || lst.Count == 0) return originlstXSZ;
                // Unlike lstPic, these three lists do not filter by Power or skip empty URLs, so a
                // matching picture with any Power or a null PicUrl is still included, with no
                // PicType set.
                List<Belrefen2ScPicData> newLst = lst.Where(p => !string.IsNullOrEmpty(p.Type) && string.Equals(p.Type, ((int)SC_Type.XSZPicture).ToString())).ToList();
                if (newLst != null && newLst.Count > 0)
                {
                    newLst.ForEach(p => originlstXSZ.Add(new LorririaPicInfo { ID = p.PicID, InfoType = ((int)SC_Type.XSZPicture).ToString(), PicName = p.PicUrl }));
                    return originlstXSZ;
                }
                return originlstXSZ;
            }
            private set { }
        }
        public List<LorririaPicInfo> lstDJZ
        {
            get
            {
                List<LorririaPicInfo> originlstDJZ = new List<LorririaPicInfo>();
                if (lst == null || lst.Count == 0) return originlstDJZ;
                List<Belrefen2ScPicData> newLst = lst.Where(p => !string.IsNullOrEmpty(p.Type) && string.Equals(p.Type, ((int)SC_Type.DJZPicture).ToString())).ToList();
                if (newLst != null && newLst.Count > 0)
                {
                    newLst.ForEach(p => originlstDJZ.Add(new LorririaPicInfo { ID = p.PicID, InfoType = ((int)SC_Type.DJZPicture).ToString(), PicName = p.PicUrl }));
                    return originlstDJZ;
                }
                return originlstDJZ;
            }
            private set { }
        }
        public List<LorririaPicInfo> lstInvoice
        {
            get
            {
                List<LorririaPicInfo> originlstInvoice = new List<LorririaPicInfo>();
                if (lst == null || lst.Count == 0) return originlstInvoice;
                List<Belrefen2ScPicData> newLst = lst.Where(p => !string.IsNullOrEmpty(p.Type) && string.Equals(p.Type, ((int)SC_Type.InvoicePic).ToString())).ToList();
                if (newLst != null && newLst.Count > 0)
                {
                    newLst.ForEach(p => originlstInvoice.Add(new LorririaPicInfo { ID = p.PicID, InfoType = ((int)SC_Type.InvoicePic).ToString(), PicName = p.PicUrl }));
                    return originlstInvoice;
                }
                return originlstInvoice;
            }
            private set { }
        }

        [JsonProperty("shop_pro")]
        public string shop_province;
        [JsonProperty("shop_city")]
        public string shop_city;

        [JsonProperty("com_shortname")]
        public string BN = "";
        [JsonProperty("contact_name")]
        public string BC = "";
        [JsonProperty("phone")]
        public string BCN = "";
        [JsonProperty("address_province")]
        public string BP = "";
        [JsonProperty("address_city")]
        public string BCity = "";
        [JsonProperty("address")]
        public string BA = null;

        [JsonProperty("nys")]
        public string nysid = "";
        /// <summary>
        /// ry starts as "1", and chdj and kyj as "0", so these defaults remain when their keys are
        /// missing.
        /// </summary>
        [JsonProperty("ranyou")]
        public string ry = "1";
        [JsonProperty("jinqi")]
        public string jq = "";
        [JsonProperty("title")]
        public string ggy = "";
        [JsonProperty("sg")]
        public string sg = "";
        [JsonProperty("wgcs")]
        public string wgcs = "";
        [JsonProperty("yibiaotai")]
        public string yibiaotai = "";
        [JsonProperty("zuoyi")]
        public string zuoyi = "";
        [JsonProperty("ns")]
        public string ns = "";
        [JsonProperty("dqby")]
        public string by = "";
        [JsonProperty("zj")]
        public string zj = "";
        [JsonProperty("insurance_date")]
        public string qx = "";
        [JsonProperty("syx")]
        public string syx = "";
        [JsonProperty("nation")]
        public string CCD { get; set; }
        [JsonProperty("salesman_id")]
        public string SalesId { get; set; }
        [JsonProperty("shop_id")]
        public string ShopAddrId { get; set; }
        [JsonProperty("ccs")]
        public string ccs = "";
        [JsonProperty("chdj")]
        public string chdj = "0";
        [JsonProperty("chd")]
        public string chd = "";
        [JsonProperty("bargain")]
        public string ykj { get; set; }
        /// <summary>
        /// With no name given, the attribute keys this field by its own name, kyj.
        /// </summary>
        [JsonProperty]
        public string kyj = "0";
        [JsonProperty("flag3")]
        public string prz { get; set; }
        [JsonProperty("transfer_fee_flag")]
        public string ghf { get; set; }

        [JsonProperty("youhao")]
        public string yh { get; set; }
        /// <summary>
        /// IsTuiJian is a nullable bool, so the flag5 value must convert to true, false or null.
        /// </summary>
        [JsonProperty("flag5")]
        public bool? IsTuiJian { get; set; }
        [JsonProperty("flag6")]
        public string tejia { get; set; }
        [JsonProperty("special_price")]
        public string SpecialPrice { get; set; }

        [JsonProperty("default_sale")]
        public string DefaultSales { get; set; }

        /// <summary>
        /// 质保溢价值，20130726增加
        /// </summary>

        [JsonProperty("wxby")]
        public string wxby { get; set; }

        /// <summary>
        /// 行驶证是否有图片，结果只为t,f20130726增加
        /// </summary>

        [JsonProperty("has_xsz")]
        public string xsz { get; set; }

        /// <summary>
        /// 登记 证是否有图片，20130726增加
        /// </summary>

        [JsonProperty("has_djz")]
        public string djz { get; set; }

        /// <summary>
        /// 购置发票是否有图片结果只为t,f20130726增加
        /// </summary>
        [JsonProperty("has_fp")]
        public string fp { get; set; }

        /// <summary>
        /// 改装商证明是否有图片，20130726增加
        /// </summary>
        [JsonProperty("has_gzs")]
        public string gzs { get; set; }

        /// <summary>
        /// 红包金额，20130726
        /// </summary>
        [JsonProperty("hb")]
        public string hb { get; set; }

        /// <summary>
        /// 重新定义0元增购买必须增加金额，20130726
        /// </summary>
        [JsonProperty("ysj_extends")]
        public string kaj { get; set; }

        /// <summary>
        /// 定义首质保0元保期限为6:00到18:00之间；12:00到24:00之间；6:00到12:00，再加13:00到24:00之间。20130726增加。
        /// </summary>
        [JsonProperty("shzb")]
        public string shzb { get; set; }

        /// <summary>
        /// 验车报告过期时间指的为月份数,20130726增加
        /// </summary>
        [JsonProperty("yb_month")]
        public string yby { get; set; }

        /// <summary>
        /// 验车报告过期时间指的为里程数，20130726增加
        /// </summary>
        [JsonProperty("yb_lc")]
        public string yblc { get; set; }

        [JsonProperty("trade_times")]
        public string TradeTimes { get; set; }

        [JsonProperty("zws")]
        public string zws { get; set; }
        [JsonProperty("baoyangfei")]
        public string byf { get; set; }
        [JsonProperty("distinct_area")]
        public string Distinct { get; set; }

        /// <summary>
        /// 车辆状态
        /// </summary>
        [JsonProperty("flag2")]
        public string AuditStatus { get; set; }

        /// <summary>
        /// 不合格原因
        /// </summary>
        [JsonProperty("flag2_remark")]
        public string AuditRemark { get; set; }

        [JsonProperty("lorriria_flag")]
        public string HasComplement { get; set; }

        /// <summary>
        /// Filled from the webs key during deserialization; the public getter below may add to it.
        /// </summary>
        [JsonProperty("webs")]
        private List<MarketingInfo> _lstMarketing;
        public List<MarketingInfo> LstMarketing
        {
            get
            {
                // The fallback entry is created on every read but stored only when no entry with
                // WebSiteID -1 exists, and its Time is UpDateTime as of that storing read.
                MarketingInfo defaultItem = new MarketingInfo { WebSiteID = -1, Time = UpDateTime };
                if (_lstMarketing == null || _lstMarketing.Count == 0)
                {
                    // An absent or empty webs list becomes a one-item list holding only the
                    // fallback entry.
                    _lstMarketing = new List<MarketingInfo> { defaultItem };
                }
                else
                {
                    // An existing -1 entry, whether from the JSON or an earlier read, stops a
                    // second one being added, so repeated reads do not grow the list; its Time is
                    // not refreshed.
                    var zeroItem = _lstMarketing.FirstOrDefault(p => p.WebSiteID == -1);
                    if (zeroItem == null)
                        _lstMarketing.Add(defaultItem);
                }
                // The stored list itself is returned, so edits by the caller persist, unlike the
                // picture lists.
                return _lstMarketing;
            }
            set
            {
                // Setting null or an empty list is allowed: the next read replaces it with the
                // fallback-only list.
                _lstMarketing = value;
            }
        }

        [JsonProperty("up_datetime")]
        public string UpDateTime { get; set; }

        [JsonProperty("certify_flag")]
        public string CertifyFlag { get; set; }
    }
}
