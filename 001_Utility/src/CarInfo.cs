/*
 * Static lookup tables for car data: gearbox codes to names, picture-angle names to codes, and
 * province and city names looked up by id in Province.json. The JSON is read and parsed once on
 * first use and cached for later calls. A city lookup finds the province first, then searches that
 * province's cities array.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Utility
{
    /// <summary>
    /// 车辆基础数据：变速箱、图片角度、省市
    /// </summary>
    public class CarInfo
    {
        /// <summary>
        /// 变速箱代码对应的名称
        /// </summary>
        public static Dictionary<string, string> dicBSX = new Dictionary<string, string>
        {
            { "MT", "手动" },
            { "AT", "自动" },
            { "AMT", "手自一体" },
            { "CVT", "无级变速" },
            { "DCT", "双离合" }
        };

        /// <summary>
        /// 图片角度名称对应的代码
        /// </summary>
        public static List<KeyValuePair<string, string>> lstCarPictureProperty = new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("左前45度", "1"),
            new KeyValuePair<string, string>("正前", "2"),
            new KeyValuePair<string, string>("正侧", "3"),
            new KeyValuePair<string, string>("右后45度", "4"),
            new KeyValuePair<string, string>("内饰", "5"),
            new KeyValuePair<string, string>("仪表盘", "6"),
            new KeyValuePair<string, string>("发动机", "7")
        };

        /// <summary>
        /// 省市数据，随程序发布的Province.json
        /// </summary>
        private static JArray _provinces;

        /// <summary>
        /// Lazy load: the first access reads Province.json from the assembly folder through
        /// conf.Config.ReadFile. If reading or parsing throws, the cache stays null and the next
        /// access tries again.
        /// </summary>
        private static JArray Provinces
        {
            get
            {
                if (_provinces == null) _provinces = JArray.Parse(conf.Config.ReadFile("Province.json"));
                return _provinces;
            }
        }

        private static JToken FindById(IEnumerable<JToken> lst, string id)
        {
            if (lst == null || string.IsNullOrEmpty(id)) return null;
            // Each element's "id" is compared as a string, and the first match wins.
            return lst.FirstOrDefault(p => (string)p["id"] == id);
        }

        public static string GetProvinceNameById(string provinceId)
        {
            var province = FindById(Provinces, provinceId);
            return province == null ? null : (string)province["name"];
        }

        public static string GetCityNameById(string provinceId, string cityId)
        {
            var province = FindById(Provinces, provinceId);
            // A province without "cities" gives a null token, which FindById turns into a null
            // result instead of throwing.
            var city = province == null ? null : FindById(province["cities"], cityId);
            return city == null ? null : (string)city["name"];
        }
    }
}
