/*
 * Runs three filtered queries against remote endpoints and turns each reply into a typed JSON
 * result. Each method reads a URL template from ConfigOpts, fills its placeholders with
 * string.Format and the current tick count, and sends the request through WebClientEx. It then
 * parses the reply with Global.FromJsonTo. A method returns the parsed object only when its Status
 * is "0". A bad status is logged as an error, and an exception is logged at Info level; in both
 * cases the caller gets null. The two car queries share the "initBCarSource" template, so its
 * placeholder order must suit both.
 */
using Newtonsoft.Json;
using System;
using System.Text;
using System.Web;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using log4net;

namespace Utility
{
    /// <summary>
    /// 配置状态统计
    /// </summary>
    public class BusinessStatistics
    {
        /// <summary>
        /// 获取配置统计列表
        /// </summary>
        /// <param name="user">当前登录用户</param>
        /// <param name="pageNo">当前页</param>
        /// <param name="args">查询条件</param>
        public static BusinessInfoJson GetBusinessChdStatistics(
            User user, int pageNo,
            BusinessInfoQueryEventArgs args)
        {
            try
            {
                // A null args is replaced by an empty query object, so the request still goes out,
                // with every filter built from that object's defaults.
                if (args == null) args = new BusinessInfoQueryEventArgs();
                NameValueCollection nvc = new NameValueCollection();
                // The business name is URL-encoded as UTF-8 before it is added. An empty name is
                // added as a null value, and so are a province or city that is empty or "0" on the
                // next lines.
                nvc.Add("key2", string.IsNullOrEmpty(args.BusinessName) ? null : HttpUtility.UrlEncode(args.BusinessName, Encoding.GetEncoding("utf-8")));
                // The nullable AvgPrice becomes text through string concatenation. With no value
                // the key is added with null.
                nvc.Add("key3", !args.AvgPrice.HasValue ? null : args.AvgPrice + "");
                nvc.Add("key4", string.IsNullOrEmpty(args.Province) || args.Province == "0" ? null : args.Province);
                nvc.Add("key5", string.IsNullOrEmpty(args.City) || args.City == "0" ? null : args.City);
                // The configured template is filled with {0} = page number and {1} =
                // DateTime.Now.Ticks, so the template must hold at least those two placeholders.
                // The tick value makes each call's URL different.
                string url = ConfigOpts.GetKeyOfValue("initBusinessStatistics");
                url = string.Format(url, pageNo, DateTime.Now.Ticks);
                using (WebClientEx req = WebClientEx.GetInstance())
                {
                    var bValue = req.UploadValues(url, nvc);
                    // The reply bytes are decoded as GBK. Reading them in any other encoding would
                    // garble non-ASCII text before the JSON parse.
                    var result = System.Text.Encoding.GetEncoding("gbk").GetString(bValue);
                    BusinessInfoJson biJson = Global.FromJsonTo<BusinessInfoJson>(result);
                    // Only Status "0" counts as success. A failed parse (null) or any other status
                    // writes the raw reply to the error log, and the method returns null.
                    if (biJson == null || biJson.Status != "0")
                    {
                        Log.Error(typeof(BusinessStatistics), result);
                        return null;
                    }
                    return biJson;
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged at Info level, which Log also queues for the server. The
                // fall-through null looks the same to the caller as a rejected status.
                Log.Info(typeof(BusinessStatistics), e);
            }
            return null;
        }


        /// <summary>
        /// Reuses the "initBCarSource" template from GetChdCarsByConditions, placing "-1" in the
        /// page slot and the user ID in the second slot. An empty or null ID returns null without
        /// making a request.
        /// </summary>
        public static BusinessCarListJson GetChdCarsByPassport(string userID)
        {
            try
            {
                if (string.IsNullOrEmpty(userID)) return null;
                string url = ConfigOpts.GetKeyOfValue("initBCarSource");
                url = string.Format(url, "-1", userID, DateTime.Now.Ticks);
                using (WebClientEx req = WebClientEx.GetInstance())
                {
                    // This is a plain GET through DownloadString, not a form post with a GBK byte
                    // decode, so the text decoding depends on how the client is set up.
                    var result = req.DownloadString(url);
                    BusinessCarListJson bcListJson = Global.FromJsonTo<BusinessCarListJson>(result);
                    if (bcListJson == null || bcListJson.Status != "0")
                    {
                        Log.Error(typeof(BusinessStatistics), result);
                        return null;
                    }
                    return bcListJson;
                }
            }
            catch (Exception e)
            {
                Log.Info(typeof(BusinessStatistics), e);
            }
            return null;
        }

        /// <summary>
        /// 根据高级筛选条件，返回相应的车辆结果集
        /// </summary>
        /// <param name="pageNo">分页参数，每页显示２０条</param>
        /// <param name="args">高级查询参数（包括省市，经销商等）</param> 
        /// <returns>相应的查询结果</returns>
        public static BusinessCarListJson GetChdCarsByConditions(int pageNo, BusinessCarInfoQueryEventArgs args)
        {
            try
            {
                NameValueCollection nvc = new NameValueCollection();
                // When args is null nothing is posted at all, and control falls through to the
                // final return null.
                if (args != null)
                {
                    // The price choice is sent as the integer value of its enum, and NoChoose is
                    // left as a null value.
                    nvc.Add("key3", args == null || args.CHDPrice == ChdPrice.NoChoose ? null : ((int)args.CHDPrice) + "");                             //CHD价格
                    // InvariantInfo keeps "/" as the separator in "yyyy/MM/dd". Without it, the
                    // current culture's date separator would replace each slash.
                    nvc.Add("key4", !args.StartDate.HasValue ? null : args.StartDate.Value.ToString("yyyy/MM/dd",DateTimeFormatInfo.InvariantInfo));  //入库日期
                    nvc.Add("key5", !args.EndDate.HasValue ? null : args.EndDate.Value.ToString("yyyy/MM/dd", DateTimeFormatInfo.InvariantInfo));      //截止日期
                    // YearType 0 sends null, and any year up to 1999 is folded to -1. For example,
                    // 1998 is sent as "-1" and 2005 as "2005".
                    nvc.Add("key6", args.YearType == 0 ? null : (args.YearType <= 1999 ? -1 : args.YearType) + "");                                  //年代类型
                    nvc.Add("key7", string.IsNullOrEmpty(args.Province) || args.Province == "0" ? null : args.Province);                             //省份
                    nvc.Add("key8", string.IsNullOrEmpty(args.City) || args.City == "0" ? null : args.City);                                         //城市
                    nvc.Add("key9", string.IsNullOrEmpty(args.BrandID) ? null : args.BrandID);                                                       //品牌Id
                    nvc.Add("key10", string.IsNullOrEmpty(args.SubBrandID) ? null : args.SubBrandID);                                                //车系Id
                    nvc.Add("key11", string.IsNullOrEmpty(args.ModelID) ? null : args.ModelID);                                                      //车型Id
                    nvc.Add("key12", string.IsNullOrEmpty(args.Licheng) || args.Licheng == "0" ? null : args.Licheng);                               //里程
                    nvc.Add("key13", string.IsNullOrEmpty(args.Nianxian) || args.Nianxian == "0" ? null : args.Nianxian);                           //年限
                    string url = ConfigOpts.GetKeyOfValue("initBCarSource");
                    // The template slots are {0} = page number, {1} = "4" for SC_Type.MYCD and
                    // otherwise null (string.Format writes that as empty text), and {2} = ticks.
                    url = string.Format(url, pageNo, args.type == SC_Type.MYCD ? "4":null, DateTime.Now.Ticks);
                    using (WebClientEx req = WebClientEx.GetInstance())
                    {
                        var bValue = req.UploadValues(url, nvc);
                        var result = System.Text.Encoding.GetEncoding("gbk").GetString(bValue);
                        BusinessCarListJson bcListJson = Global.FromJsonTo<BusinessCarListJson>(result);
                        if (bcListJson == null || bcListJson.Status != "0")
                        {
                            Log.Error(typeof(BusinessStatistics), result);
                            return null;
                        }
                        return bcListJson;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure here, including a failed request or parse, is logged at Info level,
                // and null is returned.
                Log.Info(typeof(BusinessStatistics), e);
            }
            return null;
        }
    }
}
