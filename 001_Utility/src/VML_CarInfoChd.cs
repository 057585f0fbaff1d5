using System;
using System.Collections.Generic;
using System.Linq;

namespace Utility
{
	/// <summary>
	/// 解析后的VIN码对象,从未知合作方网站查询的VIN码信息, 用此类的相关实例型成员解析其不同结构.
	/// </summary>
	[Newtonsoft.Json.JsonObject]
	public class VinResDataJson
	{
		/// <summary>
		/// 品牌ID
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "brand_id")]
		public string BrandID { get; set; }
		/// <summary>
		/// 品牌名称
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "brand_name")]
		public string BrandName { get; set; }
		/// <summary>
		/// 配置
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "car_config")]
		public string CarConfig { get; set; }
		/// <summary>
		/// 排量
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "ensize")]
		public string EnSize { get; set; }
		/// <summary>
		/// 完全技术参数/发动机型号
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "enter_trimm_name")]
		public string EnterTrimName { get; set; }
		/// <summary>
		/// 车系ID
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "model_id")]
		public string ModelID { get; set; }
		/// <summary>
		/// 车系名称
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "model_name")]
		public string ModelName { get; set; }
		/// <summary>
		/// 年款
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "model_year")]
		public string ModelYear { get; set; }
		/// <summary>
		/// 驱动方式
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "trandrv")]
		public string TranDrv { get; set; }
		/// <summary>
		/// 车款ID
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "trimm_id")]
		public string TrimID { get; set; }
		/// <summary>
		/// 车型名称
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "trimm_name")]
		public string TrimName { get; set; }
		/// <summary>
		/// 车型
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "type")]
		public string ResType { get; set; }
	}
	/// <summary>
	/// 获得合作方的车辆图片列表类.
	/// </summary>
	[Newtonsoft.Json.JsonObject]
	public class Belrefen2ScPic
	{
		/// <summary>
		/// 图片URL
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "picUrl")]
		public string Url { get; set; }
	}
	/// <summary>
	/// 获得合作方的车辆信息类.
	/// </summary>
	[Newtonsoft.Json.JsonObject]
	public class Belrefen2ScCarInfo
	{
		/// <summary>
		/// This is the raw "introduce" text as received. ZS returns it decoded, so read this field
		/// only where the encoded form is wanted.
		/// </summary>
		private string zs;
		/// <summary>
		/// ID
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "id")]
		public string ID { get; set; }
		/// <summary>
		/// flag1 1:该条评估或车抵押贷款 2:用车咨询 4:预购 8:预约试驾
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "flag1")]
		public string Flag { get; set; }
		/// <summary>
		/// 品牌ID
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "brandId")]
		public string BrandId { get; set; }
		/// <summary>
		/// 车系ID
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "modelId")]
		public string SeriesId { get; set; }
		/// <summary>
		/// 年款
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "modelYear")]
		public string ModelId { get; set; }
		/// <summary>
		/// 车款ID
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "trimmId")]
		public string TrimId { get; set; }
		/// <summary>
		/// 公里
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "mile")]
		public string LC { get; set; }
		/// <summary>
		/// 颜色表 rgb=#FFF
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "color")]
		public string Color { get; set; }
		/// <summary>
		/// 上次登记日期：2007-04格式
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "firstCar")]
		public string YSC { get; set; }
		/// <summary>
		/// 所在省
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "province")]
		public string Province { get; set; }
		/// <summary>
		/// 所在市
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "city")]
		public string City { get; set; }
		/// <summary>
		/// 车架号
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "vin")]
		public string CJH { get; set; }
		/// <summary>
		/// 车牌号
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "plate")]
		public string CPH { get; set; }
		/// <summary>
		/// 排放标准
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "standard")]
		public string PF { get; set; }
		/// <summary>
		/// 存放性质10:包裹缴费20:用途41公路客运42公路货运43租赁44城市公交45其他客运46货运47警用48消防49救护50工程51营转非52出租53教练54幼儿校车
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "useNature")]
		public string XZ { get; set; }
		/// <summary>
		/// 最短20个字
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "introduce")]
		public string ZS
		{
			get
			{
				// The text is decoded twice, so a string that was HTML-encoded twice comes back as
				// plain text. Only the getter decodes; the field keeps the raw value, so reading
				// and then writing this property changes what is stored.
				return System.Web.HttpUtility.HtmlDecode(System.Web.HttpUtility.HtmlDecode(zs));
			}
			set
			{
				zs = value;
			}
		}
		/// <summary>
		/// 售卖价
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "salePrice")]
		public string YJG { get; set; }
		/// <summary>
		/// 首头图URL
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "picUrl")]
		public string IndexPic { get; set; }
		/// <summary>
		/// 图片url列表
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "picUrlList")]
		public List<Belrefen2ScPic> lstPics { get; set; }
		/// <summary>
		/// 最后操作时间
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "updateTime")]
		public string LastOptTime { get; set; }
		/// <summary>
		/// 首次上牌时间
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "firstCardDate")]
		public string SCSP { get; set; }
		/// <summary>
		/// 新车的保养时间
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "insuranceDate")]
		public string BX { get; set; }
		/// <summary>
		/// 年检时间
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "annualInspection")]
		public string NJ { get; set; }
		/// <summary>
		/// 广告语
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "carName")]
		public string GGY { get; set; }
		/// <summary>
		/// 变速箱类型
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "transDrv")]
		public string BSX { get; set; }
		/// <summary>
		/// 排量
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "engineSize")]
		public string PL { get; set; }
		/// <summary>
		/// 某些地方的车型名称
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "carBodyMode")]
		public string carType { get; set; }
		/// <summary>
		/// 某些地方的车型名称
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "carType")]
		public string CarBodyMode { get; set; }
		/// <summary>
		/// 该车营销人员
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "saleManId")]
		public string SalesId { get; set; }
		/// <summary>
		/// 品牌认证标识
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "flag3")]
		public string BrandCertify { get; set; }
		/// <summary>
		/// 车辆上架时间
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "uptime")]
		public string UpTime { get; set; }
		/// <summary>
		/// 车辆级别或补充说明
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "subname")]
		public string CN { get; set; }
		/// <summary>
		/// 卖家转让费 1:表示转让费由买家承担 2:表示转让费由卖家承担
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "transfer_fee_flag")]
		public string GHF { get; set; }
		/// <summary>
		/// 议价空间: 1:不议价(空) 2:小幅议价(空) 3:中度议价 4:可大幅让价
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "bargain")]
		public string YKJ { get; set; }
	}
	/// <summary>
	/// 处理、准备统一的CarSource界面对象接口转换,只公开Car及子类对象查询方法
	/// </summary>
	public class CarCollection : System.Collections.IEnumerable
	{
		/// <summary>
		/// 当前登陆用户, 带权限的
		/// </summary>
		private User user = null;
		private int TotalCount = 0;
		/// <summary>
		/// 返回当前实例哪些条数
		/// </summary>
		public int Count
		{
			get
			{
				// This is the total reported by the last successful load. It is 0 until a load
				// succeeds and is not changed by Add, Remove or Clear.
				return TotalCount;
			}
		}
		/// <summary>
		/// 访问当前实例第几个CarSource
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		public Car this[int i]
		{
			get
			{
				// A negative index is not caught here and reaches the list indexer. Only an index
				// at or past the end returns null.
				if (i < m_CarsList.Count)
				{
					return m_CarsList[i];
				}
				else
					return null;
			}
		}
		/// <summary>
		/// 直接返回车源集合对象, 批量操作时使用
		/// </summary>
		public List<Car> CarsList
		{
			get
			{
				// The live internal list is returned, not a copy, so edits through it change this
				// collection. A later load replaces the list, and a reference taken before then
				// keeps the old one.
				return m_CarsList;
			}
		}
		private List<Car> m_CarsList = new List<Car>();
		/// <summary>
		/// 实例对象构造器
		/// </summary>
		public CarCollection()
		{
			// The current user is captured once, at construction.
			user = Global.GetCurrentUser();
		}
		/// <summary>
		/// 根据已知对象,赋值并构造新实例的对象构造器
		/// </summary>
		public CarCollection(CarCollection cc) : this()
		{
			// The source's cars are copied into a new list, but the Car objects themselves are
			// shared. TotalCount is not copied and starts at 0.
			this.AddRange(cc.m_CarsList);
		}
		/// <summary>
		/// 新增某车源对象到当前实例
		/// </summary>
		public void Add(Car c)
		{
			m_CarsList.Add(c);
		}
		/// <summary>
		/// 批量新增车源到当前实例中
		/// </summary>
		public void AddRange(List<Car> cars)
		{
			if (cars == null || cars.Count == 0) return;
			m_CarsList.AddRange(cars);
		}
		/// <summary>
		/// 从当前实例中清除某个车源对象
		/// </summary>
		public void Remove(Car c)
		{
			m_CarsList.Remove(c);
		}
		/// <summary>
		/// 清除当前实例中的全部车源对象
		/// </summary>
		public void Clear()
		{
			if (m_CarsList == null || m_CarsList.Count == 0) return;
			m_CarsList.Clear();
		}
		/// <summary>
		/// 按条件(委托),返回一个新车源列表对象(泛型)
		/// </summary>
		/// <param name="match">委托方法指针</param>
		/// <returns>新列表对象</returns>
		public List<Car> FindAll(Predicate<Car> match)
		{
			// On an empty or null list this returns null rather than an empty list, so callers
			// must check for null before use.
			if (m_CarsList == null || m_CarsList.Count == 0) return null;
			else return m_CarsList.FindAll(match);
		}
		/// <summary>
		/// 返回当前实例对象的,枚举访问算法
		/// </summary>
		/// <returns></returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return (m_CarsList as System.Collections.IEnumerable).GetEnumerator();
		}
		/// <summary>
		/// 返回当前实例中的车源列表
		/// </summary>
		/// <returns>当前实例中的车源列表</returns>
		public List<Car> GetList()
		{
			return m_CarsList;
		}
		/// <summary>
		/// 获得传出的, 车源类型名称
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		private string getSCType(SC_Type type)
		{
			switch (type)
			{
				case SC_Type.Sale:
					return "1";
				case SC_Type.Sell:
					return "2";
				case SC_Type.HX:
					return "3";
				case SC_Type.MYCD:
					return "4";
				default:
					return string.Empty;
			}
		}
		/// <summary>
		/// 初始化一组车辆对象[两个参数 pageNo, type]
		/// </summary>
		/// <param name="pageNO">页码</param>
		/// <param name="type">车辆类型</param>
		public void init(int pageNO, SC_Type type)
		{
			try
			{
				// The code comes from getSCType: "1" to "4" for Sale, Sell, HX and MYCD; any other
				// type gives an empty string.
				string sType = getSCType(type);
				// A type with no code returns at once, so the list and count keep their previous
				// values.
				if (string.IsNullOrEmpty(sType)) return;
				string sUrl = ConfigOpts.GetKeyOfValue("initCarSource");
				// The configured URL is a format string taking {0} page number, {1} type code and
				// {2} current ticks. The ticks make each request address unique.
				sUrl = string.Format(sUrl, pageNO, sType, System.DateTime.Now.Ticks);
				using (WebClientEx client = WebClientEx.GetInstance())
				{
					string strJson = client.DownloadString(sUrl);
					CarSimpleResJson carListJson = Global.FromJsonTo<CarSimpleResJson>(strJson);
					// A status other than "0", or a body that won't parse, is logged and leaves
					// the previous list and count untouched.
					if (carListJson == null || carListJson.Status != "0")
					{
						Log.Error(GetType(), strJson);
						return;
					}
					// The list from the service replaces the current contents outright, so cars
					// added earlier with Add or AddRange are dropped. If the service sends no
					// list, the list becomes empty.
					m_CarsList = carListJson.CarSimpleList ?? new List<Car>();
					// TotalCount holds the service's total across all pages, not the number of
					// cars on this page, so Count can be larger than CarsList.Count.
					TotalCount = carListJson.TotalCount;
				}
			}
			catch (Exception ex)
			{
				// Every failure, network or parse, is logged and swallowed. Callers cannot tell a
				// failed load from an unchanged one except through the list and count.
				Log.Error(GetType(), ex);
			}
		}
		/// <summary>
		/// 转化为BusinessCarInfo对象列表
		/// </summary>
		public void initBCarSources(int pageNO)
		{
			try
			{
				string url = ConfigOpts.GetKeyOfValue("initBCarSource");
				// The type slot is filled with an empty string, so the configured "initBCarSource"
				// format must accept three arguments just like "initCarSource".
				url = string.Format(url, pageNO, "", System.DateTime.Now.Ticks);
				using (WebClientEx wClient = WebClientEx.GetInstance())
				{
					string strJson = wClient.DownloadString(url);
					BusinessCarListJson json = Global.FromJsonTo<BusinessCarListJson>(strJson);
					if (json == null || json.Status != "0")
					{
						Log.Error(GetType(), strJson);
						return;
					}
					// This is the same replacement rule as in init. Cars the service returns here
					// become the list's contents in place of whatever it held.
					m_CarsList = json.lstBusinessCarInfo ?? new List<Car>();
					TotalCount = json.TotalCount;
				}
			}
			catch (Exception ex)
			{
				Log.Error(GetType(), ex);
			}
		}
	}
	public class BusinessCarInfoQueryEventArgs : EventArgs
	{
		/// <summary>
		/// 注册开始时间段
		/// </summary>
		public DateTime? StartDate { get; set; }
		/// <summary>
		/// 注册结束时间段
		/// </summary>
		public DateTime? EndDate { get; set; }
		/// <summary>
		/// 税前价
		/// </summary>
		public ChdPrice CHDPrice { get; set; }
		/// <summary>
		/// 年检到期
		/// </summary>
		public int YearType { get; set; }
		/// <summary>
		/// 省
		/// </summary>
		public string Province { get; set; }
		/// <summary>
		/// 市
		/// </summary>
		public string City { get; set; }
		/// <summary>
		/// 品牌
		/// </summary>
		public string BrandID { get; set; }
		/// <summary>
		/// 车系
		/// </summary>
		public string SubBrandID { get; set; }
		/// <summary>
		/// 年款
		/// </summary>
		public string ModelID { get; set; }
		/// <summary>
		/// 里程
		/// </summary>
		public string Licheng { get; set; }
		/// <summary>
		/// 年限
		/// </summary>
		public string Nianxian { get; set; }
		/// <summary>
		/// 车源类型
		/// </summary>
		public SC_Type type { get; set; }
	}
	public class BusinessCarInfo
	{
		#region 字段
		/// <summary>
		/// 品牌 
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("brand_name")]
		public string BrandName { get; set; }
		/// <summary>
		/// 车系
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("model_name")]
		public string ModelName { get; set; }
		/// <summary>
		/// 车款
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("enter_trimm_name")]
		public string TrimName { get; set; }
		/// <summary>
		/// 颜色
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("color")]
		public string ColorName { get; set; }
		/// <summary>
		/// 车辆ID
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("id")]
		public string id = "";
		/// <summary>
		/// 品牌 返回null
		/// </summary>
		public string bid = "";
		/// <summary>
		/// 车系 返回null
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("model_id")]
		public string mid = "";
		/// <summary>
		/// 年款 返回null
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("model_year")]
		public string yid = "";
		/// <summary>
		/// 排量
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("engine_size")]
		public string pl = "";
		/// <summary>
		/// 变速箱
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("trans_drv")]
		private string _bsx = "";
		/// <summary>
		/// 变速箱
		/// </summary>
		public string bsx
		{
			get
			{
				// The match trims the dictionary key but not the stored value, and ignores case. A
				// gearbox code found in CarInfo.dicBSX is shown as its mapped name; any other
				// value, including empty, is returned as received.
				string key = CarInfo.dicBSX.Keys.FirstOrDefault(p => string.Equals(p.Trim(), _bsx, StringComparison.OrdinalIgnoreCase));
				if (key != null)
					return CarInfo.dicBSX[key];
				else
					return _bsx;
			}
			set
			{
				_bsx = value;
			}
		}
		/// <summary>
		/// 首图
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("picurl")]
		public string IndexPage { get; set; }
		/// <summary>
		/// 里程
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("mileage")]
		private string mileage { get; set; }
		/// <summary>
		/// 售价
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("sale_price")]
		public string yjg = "";
		/// <summary>
		/// 含税价
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("chdj")]
		public string chdj = "0";
		/// <summary>
		/// 看样价
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("kyj")]
		public string kyj = "0";
		/// <summary>
		/// 发布时间
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("update_datetime")]
		public string operatortime_c = "";
		/// <summary>
		/// 销售商名称
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("dealer_name")]
		public string BN = "";
		/// <summary>
		/// 销售商区域
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("phone")]
		public string BCN = "";
		/// <summary>
		/// 已上检时间
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute("chd_day")]
		public string datecount { get; set; }

		[Newtonsoft.Json.JsonPropertyAttribute("fav")]
		public string AttentionStutus { get; set; }

		[Newtonsoft.Json.JsonPropertyAttribute("favcount")]
		public int AttentionCount { get; set; }
		#endregion
		public string LC
		{
			get
			{
				decimal mil = 0;
				//万为单位         保留浮点两位
				if (Decimal.TryParse(mileage, out mil))
				{
					// Mileage is stored in single units and shown in units of ten thousand,
					// rounded to two decimals. For example, "123456" gives 12.35. The 0.01 floor
					// means any parseable value at or below 50 shows as 0.01, and a negative or
					// zero reading never shows as 0.
					return (Math.Max(0.01m, Math.Round(mil / 10000, 2))).ToString();
				}
				else
					return "";
			}
			set
			{
				decimal mil = 0;
				if (Decimal.TryParse(value, out mil))
				{
					// This reverses the getter by multiplying back to single units. For example,
					// "12.35" stores "123500", so a read-then-write round trip loses the digits
					// removed by rounding. Text that doesn't parse leaves the stored mileage
					// unchanged.
					mileage = (mil * 10000).ToString();
				}
			}
		}
		/// <summary>
		/// 将VIN码车源信息转化为统一Car车源对象
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		public static Car TransferToCar(BusinessCarInfo info)
		{
			if (info == null) return null;
			Car car = new Car();
			car.id = info.id;
			// The configured "showPageUrl" is a format string with {0} for the car id.
			car.ShowPageUrl = string.Format(ConfigOpts.GetKeyOfValue("showPageUrl"), car.id);
			#region 统一字段赋值
			car.BrandName = info.BrandName;
			car.mid = info.mid;
			car.ModelName = info.ModelName;
			car.yid = info.yid;
			car.TrimName = info.TrimName;
			car.ColorName = info.ColorName;
			car.pl = info.pl;
			// The gearbox value passes through the bsx getter, so it arrives already mapped to its
			// display name.
			car.bsx = info.bsx;
			// The mileage is passed on already converted to ten-thousand units, or as an empty
			// string if it could not be parsed.
			car.lc = info.LC;
			car.yjg = info.yjg;
			// chd is always set to "0" for cars built from business listings.
			car.chd = "0";
			car.chdj = info.chdj;
			car.kyj = info.kyj;
			car.operatortime_c = info.operatortime_c;
			car.BN = info.BN;
			car.BCN = info.BCN;
			car.Datecount = info.datecount;
			// A picture list is created only when a first image is present, so lstPic keeps Car's
			// default otherwise.
			if (!string.IsNullOrEmpty(info.IndexPage))
			{
				car.lstPic = new List<LorririaPicInfo>();
				car.lstPic.Add(new LorririaPicInfo { PicUrl = info.IndexPage });
			}
			car.AttentionStutus = info.AttentionStutus;
			car.AttentionCount = info.AttentionCount;
			#endregion
			return car;
		}
	}
}
