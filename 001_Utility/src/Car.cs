/*
 * Holds one car listing record that Newtonsoft maps to and from JSON, mostly as short-named string
 * fields. Some properties derive their values on read: lc scales mileage by 10000, bsx maps
 * gearbox text through CarInfo.dicBSX, and four picture lists are built lazily from the raw pics
 * list and then cached. Static members fetch brand, sub-brand and brand query lists from URLs read
 * through ConfigOpts. They keep the results in AppDomain data slots by name and post callbacks to
 * the caller's SynchronizationContext. GetDetailCarInfo downloads one car's JSON, and
 * TransferToCar copies it into a new Car, normalising gearbox, colour, emission, status and
 * picture order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using System.IO;
using System.Web;
using Newtonsoft.Json;

namespace Utility
{
	/// <summary>
	/// Cloning is shallow apart from lstPic, which Clone gives its own list.
	/// </summary>
	public class Car:ICloneable
	{
		/// <summary>
		/// The id also names the picture folder in the Get…PicFile paths and is the key that
		/// GetDetailInfo sends.
		/// </summary>
		[JsonProperty("id")]
		public string id="";
		public string bid="";
		public string cn = "";
		[JsonProperty("model_id")]
		public string mid = "";
		[JsonProperty("model_year")]
		public string yid="";
		[JsonProperty("trimm_id")]
		public string tid = "";
		[JsonProperty("engine_size")]
		public string pl = "";
		/// <summary>
		/// Raw gearbox text as stored. The bsx getter maps it on every read, and the setter writes
		/// here unchanged.
		/// </summary>
		[JsonProperty("trans_drv")]
		private string _bsx = "";
		[JsonProperty("brand_name")]
		public string BrandName
		{
			get;
			set;
		}
		/// <summary>
		/// If the first character of BrandName is a letter, every occurrence of that character is
		/// removed (case-sensitive), along with all spaces. If the name is null, empty or starts
		/// with a non-letter, it is returned unchanged, spaces included.
		/// </summary>
		public string BrandNameNoInitial
		{
			get
			{
				string str = BrandName;
				if (!string.IsNullOrEmpty(BrandName))
				{
					char c = BrandName.ToCharArray()[0];
					if (char.IsLetter(c))
					{
						str = BrandName.Replace(c.ToString(), null).Replace(" ", null);
					}
				}
				return str;
			}
		}

		[JsonProperty("model_name")]
		public string ModelName
		{
			get;
			set;
		}
		[JsonProperty("enter_trimm_name")]
		public string TrimName
		{
			get;
			set;
		}
		public string bsx 
		{
			get
			{
				// Looks for the first dicBSX key whose trimmed form equals the raw text, ignoring
				// case. A hit returns the mapped value, and a miss returns the raw text.
				string key = CarInfo.dicBSX.Keys.FirstOrDefault(p => string.Equals(p.Trim(), _bsx,StringComparison.OrdinalIgnoreCase));
				if (key != null) return CarInfo.dicBSX[key];
				else return _bsx;
			}
			set
			{
				_bsx = value;
			}
		}
		[JsonProperty("color")]
		public string ColorName
		{
			get;
			set;
		}
		public string lxid = "";
		public string categroy = "";
		public string wysid = "";
		[JsonProperty("nys")]
		public string nysid="";
		public string pf = "";
		public string obd = "";
		public string ry = "";
		public string jq = "";
		public string ggy = "";
		public string ysc = "";
		/// <summary>
		/// The getter divides mileage by 10000, rounds to two places and floors at 0.01, so
		/// "123456" gives "12.35" and "0" gives "0.01". Null or non-numeric mileage gives "". The
		/// setter multiplies by 10000, so "1.5" stores "15000.0", and unparseable input leaves
		/// mileage as it was.
		/// </summary>
		public string lc
		{
			get
			{
				decimal totalLC = 0;
				if (decimal.TryParse(mileage, out totalLC))
				{
					return Math.Max(0.01M, Math.Round(totalLC / 10000, 2)).ToString();
				}
				return "";
			}
			set
			{
				decimal totalLC = 0;
				if (decimal.TryParse(value,out totalLC))
				{
					mileage = (totalLC * 10000).ToString();
				}
			}
		}
		/// <summary>
		/// The setter is private, so outside code changes mileage only through lc.
		/// </summary>
		[JsonProperty("mileage")]
		public string mileage
		{
			get;
			private set;
		}
		public string sf = "";
		public string cs = "";
		public string xz = "";
		[JsonProperty("vin")]
		public string cjh = "";
		[JsonProperty("plate")]
		public string cph = "";
		[JsonProperty("create_datetime")]
		public DateTime CreateDateTime
		{
			get;
			set;
		}
		public string sg = "";
		public string wgcs = "";
		public string yibiaotai = "";
		public string zuoyi = "";
		public string ns = "";
		public string by = "";
		public string zj = "";
		public string scsp = "";
		public string bx = "";
		public string nj = "";
		public string qx = "";
		public string syx = "";
		public string ccs = "";
		public string wq = "";
		[JsonProperty("sale_price")]
		public string yjg = "";
		[JsonProperty("saled_datetime")]
		public string saledtime
		{
			get;
			set;
		}
		[JsonProperty("saled_price")]
		public string saledprice
		{
			get;
			set;
		}
		/// <summary>
		/// TransferToCar turns escaped line breaks into real ones before storing here.
		/// </summary>
		public string zs
		{
			get
			{
				return _zs;
			}
			set
			{
				_zs = value;
			}
		}
		private string _zs;
		[JsonProperty("flag1")]
		public string Sc_type
		{
			get;
			set;
		}
		public string ShowPageUrl
		{
			get;
			set;
		}
		public string CCD
		{
			get;
			set;
		}
		public string CoverName
		{
			get;
			set;
		}
		public string CarSource
		{
			get; set;
		}
		public string SalesId
		{
			get;
			set;
		}
		public string DefaultSales
		{
			get;
			set;
		}
		public string ShopAddrId
		{
			get;
			set;
		}
		public string wxby
		{
			get;
			set;
		}
		public string xsz
		{
			get;
			set;
		}
		public string djz
		{
			get;
			set;
		}
		public string fp
		{
			get;
			set;
		}
		public string gzs
		{
			get;
			set;
		}
		public string ghzj
		{
			get;
			set;
		}
		public string gh
		{
			get;
			set;
		}
		public string zhj
		{
			get;
			set;
		}
		public string hb
		{
			get;
			set;
		}
		[JsonProperty("bargain")]
		public string ykj
		{
			get;
			set;
		}
		[JsonProperty("chdj")]
		public string chdj = "0";
		[JsonProperty("chd")]
		public string chd = "";
		[JsonProperty("ysj_extends")]
		public string kaj
		{
			get;
			set;
		}
		public string kyj = "0";
		[JsonProperty("shzb")]
		public string shzb
		{
			get;
			set;
		}
		[JsonProperty("flag2")]
		public string AuditStatus
		{
			get;
			set;
		}
		public string AuditRemark
		{
			get;
			set;
		}
		public string carAttrib = "";
		public string laba = "";
		public string yby
		{
			get;
			set;
		}
		public string yblc
		{
			get;
			set;
		}
		public string zws
		{
			get;
			set;
		}
		public string prz
		{
			get;
			set;
		}
		[JsonProperty("transfer_fee_flag")]
		public string ghf
		{
			get;
			set;
		}
		public string yh
		{
			get;
			set;
		}
		public string byf
		{
			get;
			set;
		}
		[JsonProperty("update_datetime")]
		public string operatortime_c = "";
		[JsonProperty("lorriria_flag")]
		public string HasComplement
		{
			get;
			set;
		}
		[JsonProperty("flag5")]
		public bool? IsTuiJian
		{
			get;
			set;
		}
		[JsonProperty("flag6")]
		public bool? IsTeJia
		{
			get;
			set;
		}
		[JsonProperty("special_datetime")]
		public DateTime SpecialDateTime
		{
			get;
			set;
		}
		[JsonProperty("saleprice_mdytime")]
		public DateTime SpecialHighPriceDateTime
		{
			get;
			set;
		}
		[JsonProperty("saleprice_up")]
		public string SpecialPriceUp
		{
			get;
			set;
		}
		[JsonProperty("special_price")]
		public string SpecialPrice
		{
			get;
			set;
		}
		[JsonProperty("certify_flag")]
		public string CertifyFlag
		{
			get;
			set;
		}

		public string SyncWebSite = "";
		public string BN = "";
		public string BC = "";
		public string BCN = "";
		public string BP = "";
		public string BCity = "";
		public string BA = null;

		public string shop_province
		{
			get;
			set;
		}
		public string shop_city
		{
			get;
			set;
		}

		/// <summary>
		/// Read from HtmlOperateHelper on every access. It is the base folder for the licence,
		/// registration and invoice picture paths.
		/// </summary>
		private string picRoot
		{
			get
			{
				return HtmlOperateHelper.GetPicBaseLoaction();
			}
		}

		/// <summary>
		/// Cache for lstPic. Null means not built yet. Once built, even an empty list stays until
		/// the setter replaces it.
		/// </summary>
		private List<LorririaPicInfo> originlstPic;
		/// <summary>
		/// Built once from lst. It keeps entries whose Power is "50" or "80", drops the three
		/// document picture types and entries with no URL, and maps Power "80" to IndexPic and all
		/// others to Picture. Reading this property also sets CoverName as a side effect.
		/// </summary>
		public List<LorririaPicInfo> lstPic
		{
			get
			{
				if (originlstPic != null) return originlstPic;
				originlstPic = new List<LorririaPicInfo>();
				if (lst == null || lst.Count == 0) return originlstPic;
				var picList = lst.Where(p => !string.IsNullOrEmpty(p.Power) && (p.Power.Equals("50") || p.Power.Equals("80"))).ToList();
				if (picList.Count > 0)
				{
					foreach (var pic in picList)
					{
						string picAngle = string.Empty;

						// The match is on Value and picAngle takes m.Value, so picAngle equals
						// pic.Angle when that angle is listed, and stays empty when nothing
						// matches or the match has an empty Key.
						var m = CarInfo.lstCarPictureProperty.Find(p =>
																	{
																		if (string.IsNullOrEmpty(pic.Angle)) return false;
																		return p.Value.Equals(pic.Angle);
																	});
						if (!string.IsNullOrEmpty(m.Key)) picAngle = m.Value;

						if (!string.IsNullOrEmpty(pic.Type) && (pic.Type.Equals(((int)SC_Type.XSZPicture).ToString()) || pic.Type.Equals(((int)SC_Type.DJZPicture).ToString()) || pic.Type.Equals(((int)SC_Type.InvoicePic).ToString())))
						{
							continue;
						}
						if (string.IsNullOrEmpty(pic.PicUrl)) continue;
						originlstPic.Add(new LorririaPicInfo()
						{
							ID = pic.PicID,
							PicType = picAngle,
							InfoType = ((int)(pic.Power == "80" ? SC_Type.IndexPic : SC_Type.Picture)).ToString(),
							PicName = pic.PicUrl,
						});
					}

					// CoverName takes the first IndexPic. Without one it takes the smallest ID as
					// ordered by Min, so IDs 12, 7 and 30 give "7.jpg".
					var coverPic = originlstPic.FirstOrDefault(p => p.InfoType == ((int)SC_Type.IndexPic).ToString());
					if (coverPic == null)
					{
						CoverName = originlstPic.Min(p => p.ID) + ".jpg";
					}
					else CoverName =originlstPic.FirstOrDefault(p => p.InfoType == ((int)SC_Type.IndexPic).ToString()).ID + ".jpg";
					// OrderByDescending is stable, so index pictures move to the front and every
					// other picture keeps its order.
					originlstPic= originlstPic.OrderByDescending(p => p.InfoType == ((int)SC_Type.IndexPic).ToString() ? 2 : 1).ToList();
				}
				return originlstPic;
								
			}
			set
			{
				originlstPic = value;
			}
		}

		private List<LorririaPicInfo> originlstXSZ;

		/// <summary>
		/// Unlike lstPic, this returns null without caching while lst is null or empty. That is why
		/// GetXSZPicFile checks for null. With pictures present but none of this type, it caches an
		/// empty list.
		/// </summary>
		public List<LorririaPicInfo> lstXSZ
		{
			get
			{
				if (originlstXSZ != null) return originlstXSZ;
				if (lst == null || lst.Count == 0) return originlstXSZ;
				originlstXSZ = new List<LorririaPicInfo>();
				var picList = lst.Where(p => !string.IsNullOrEmpty(p.Type) && string.Equals(p.Type, ((int)SC_Type.XSZPicture).ToString())).ToList();
				if (picList != null && picList.Count > 0)
				{
					picList.ForEach(p =>
					{
						originlstXSZ.Add(new LorririaPicInfo()
						{
							ID = p.PicID,
							InfoType = ((int)SC_Type.XSZPicture).ToString(),
							PicName = p.PicUrl
						});
					}
					);
					return originlstXSZ;
				}
				return originlstXSZ;
			}
			set
			{
				originlstXSZ = value;
			}
		}

		private List<LorririaPicInfo> originlstDJZ;
		/// <summary>
		/// Same pattern as lstXSZ, filtered on the DJZPicture type.
		/// </summary>
		public List<LorririaPicInfo> lstDJZ
		{
			get
			{
				if (originlstDJZ != null) return originlstDJZ;
				if (lst == null || lst.Count == 0) return originlstDJZ;
				originlstDJZ = new List<LorririaPicInfo>();
				var picList = lst.Where(p => !string.IsNullOrEmpty(p.Type) && string.Equals(p.Type, ((int)SC_Type.DJZPicture).ToString())).ToList();
				if (picList != null && picList.Count > 0)
				{
					picList.ForEach(p =>
					{
						originlstDJZ.Add(new LorririaPicInfo()
						{
							ID = p.PicID,
							InfoType = ((int)SC_Type.DJZPicture).ToString(),
							PicName = p.PicUrl,
						});
					}
					);
					return originlstDJZ;
				}
				return originlstDJZ;
			}
			set
			{
				originlstDJZ = value;
			}
		}

		private List<LorririaPicInfo> originlstInvoice;
		/// <summary>
		/// Same pattern as lstXSZ, filtered on the InvoicePic type.
		/// </summary>
		public List<LorririaPicInfo> lstInvoice
		{
			get
			{
				if (originlstInvoice != null) return originlstInvoice;
				if (lst == null || lst.Count == 0) return originlstInvoice;
				originlstInvoice = new List<LorririaPicInfo>();
				var picList = lst.Where(p => !string.IsNullOrEmpty(p.Type) && string.Equals(p.Type, ((int)SC_Type.InvoicePic).ToString())).ToList();
				if (picList != null && picList.Count > 0)
				{
					picList.ForEach(p =>
					{
						originlstInvoice.Add(new LorririaPicInfo()
						{
							ID = p.PicID,
							InfoType = ((int)SC_Type.InvoicePic).ToString(),
							PicName = p.PicUrl,
						});
					}
					);
					return originlstInvoice;
				}
				return originlstInvoice;
			}
			set
			{
				originlstInvoice = value;
			}
		}

		/// <summary>
		/// Raw picture records read from the JSON "pics" array. They are the only source for the
		/// four lazy picture lists.
		/// </summary>
		[JsonProperty("pics")]
		private List<Belrefen2ScPicData> lst;
		[JsonProperty("webs")]
		private List<MarketingInfo> lstMarketing;

		/// <summary>
		/// Assigned only in TransferToCar. LstMarketing reads it to build its WebSiteID -1 entry.
		/// </summary>
		public string Up_time
		{
			get;
			private set;
		}

		public string Datecount;

		/// <summary>
		/// Makes sure the stored list holds one entry with WebSiteID -1 that carries Up_time,
		/// adding it to the stored list itself. For example, [site 3] becomes [site 3, {-1,
		/// Up_time}]. Later reads find that entry and do not refresh it when Up_time changes.
		/// </summary>
		public List<MarketingInfo> LstMarketing
		{
			get
			{
				MarketingInfo UpMarketingInfo = new MarketingInfo
				{
					WebSiteID = -1,
					Time = Up_time
				};
				if (lstMarketing == null || lstMarketing.Count == 0)
				{
					lstMarketing =new List<MarketingInfo> { UpMarketingInfo };
				}
				else
				{
					if (lstMarketing.FirstOrDefault(p => p.WebSiteID == -1) == null) lstMarketing.Add(UpMarketingInfo);
				}
				return lstMarketing;
			}
			set
			{
				lstMarketing = value;
			}
		}

		public string AttentionStutus
		{
			get;
			set;
		}
		public int AttentionCount
		{
			get;
			set;
		}

		/// <summary>
		/// True while a brand-list thread runs. GetBrandsAsync uses it to avoid starting a second
		/// download, and the thread's finally block clears it.
		/// </summary>
		static bool _isExecute = false;
		static readonly object ObjLock = new object();

		static bool _isDownBrandQueryList = false;

		/// <summary>
		/// Pending brand-list callbacks, combined as one multicast delegate. They are invoked
		/// together once with the list and then cleared.
		/// </summary>
		static Action<List<Brand>> _acts;
		static System.Threading.Thread _thread;

		/// <summary>
		/// On a cache hit in "lstBrands", runs all queued callbacks at once on the calling thread.
		/// Otherwise it queues act and starts one background thread that downloads via
		/// GetBrandList, caches the result and posts the callbacks to the calling thread's
		/// SynchronizationContext. A call made while a download runs only queues its callback.
		/// </summary>
		public static void GetBrandsAsync(Action<List<Brand>> act)
		{
			var b = AppDomain.CurrentDomain.GetData("lstBrands");
			// The callback is queued before the checks, so an early return below still leaves it
			// to run when the running download posts.
			if (act != null) _acts += act;
			if (b != null && b is List<Brand>)
			{
				try
				{
					// The finally block clears the queue even when a callback throws, and the
					// exception still reaches the caller.
					if (_acts != null) _acts((List<Brand>)b);
				}
				finally
				{
					_acts = null;
				}
				return;
			}

			if (_isExecute) return;
			lock (ObjLock)
			{
				_isExecute = true;
			}

			// Stops any thread left from an earlier download and waits for it to end before a new
			// one starts.
			if (_thread != null)
			{
				_thread.Abort();
				_thread.Join();
			}
			// If the calling thread has no context, _sc is null. Post then throws inside the try,
			// the error is logged, and the callbacks stay queued.
			var _sc = SynchronizationContext.Current;
			_thread = new Thread(() =>
			{
				try
				{
					var lst = GetBrandList();
					AppDomain.CurrentDomain.SetData("lstBrands", lst);
					_sc.Post((p) =>
					{
						if (_acts != null) _acts(lst);
						_acts = null;
					}, null);
				}
				catch (Exception e)
				{
					Log.Error(typeof(Global), e);
				}
				finally
				{
					_isExecute = false;
				}
			});
			// A background thread does not keep the process alive at exit.
			_thread.IsBackground = true;
			_thread.Start();
		}

		static bool _isDownSubBrands;
		/// <summary>
		/// A cache hit in "lstSubBrands" calls act at once on the calling thread. Otherwise act
		/// runs only if a download starts here and succeeds. When the URL is missing or another
		/// download is running, act is dropped rather than queued. On success the GBK-decoded JSON
		/// is cached and act is posted to the captured context.
		/// </summary>
		public static void GetSubBrandsAsync(Action<List<SubBrand>> act)
		{
			var b = AppDomain.CurrentDomain.GetData("lstSubBrands");
			if (b != null && b is List<SubBrand>)
			{
				act((List<SubBrand>)b);
			}
			else
			{
				var url = ConfigOpts.GetKeyOfValue("gettsubUrl");
				if (string.IsNullOrEmpty(url)) return;
				if (_isDownSubBrands) return;
				_isDownSubBrands = true;
				var syncContext = SynchronizationContext.Current;
				if (string.IsNullOrEmpty(url)) return;
				Global.GetDataAtUrlAsync(url, null, (s, e) =>
				{
					try
					{
						// Returning from inside try still runs finally, so a failed or cancelled
						// download also clears _isDownSubBrands.
						if (e == null || e.Cancelled || e.Error != null) return;
						var data = System.Text.Encoding.GetEncoding("gbk").GetString(e.Result);
						var lst = JsonConvert.DeserializeObject<List<SubBrand>>(data);
						AppDomain.CurrentDomain.SetData("lstSubBrands", lst);
						syncContext.Post((p) =>
						{
							act(lst);
							act = null;
						}, null);
					}
					catch (Exception ex)
					{
						Log.Error(typeof(Global), ex);
					}
					finally
					{
						_isDownSubBrands = false;
					}
				});
			}
		}

		/// <summary>
		/// Chooses a cache slot name and a type code from flag and type, and formats the configured
		/// URL template with that code as {0}. Under the Default flag, a type outside the switch
		/// leaves both empty, so the template gets an empty code. Dealer queries add key2 for the
		/// province and key3 for the city, unless the province is a municipality.
		/// </summary>
		public static void GetBrandQueryListAsync(bool refresh, SC_Flag flag, SC_Type type, string province, string city, Action<List<Brand>> act)
		{
			string name = string.Empty;
			string typeString = string.Empty;
			string url = ConfigOpts.GetKeyOfValue("getBrandQueryListUrl");
			if (string.IsNullOrEmpty(url)) return;
			if (flag == SC_Flag.Default)
			{
				switch (type)
				{
					case SC_Type.Sale: name = "lstSale"; typeString = "1"; break;
					case SC_Type.Sell: name = "lstSell"; typeString = "4"; break;
					case SC_Type.HX: name = "lstHx"; typeString = "6"; break;
				}
				url = string.Format(url, typeString);
			}
			else if (flag == SC_Flag.CHD)
			{
				if (type == SC_Type.MYCD)
				{
					name = "lstMychudui"; typeString = "7";
					url = string.Format(url, typeString);
					//这个页面不用缓存
					refresh = true;
				}
				else if (type == SC_Type.MyAttention)
				{
					name = "lstMyAttention"; typeString = "8";
					url = string.Format(url, typeString);
				}
				else
				{
					name = "lstDealer"; typeString = "5";
					url = string.Format(url, typeString);
					url += string.Format("&key2={0}", province);
					if (!Global.IsMunicipality(province))
					{
						url += string.Format("&key3={0}", city);
					}
				}
			}
			if (string.IsNullOrEmpty(url)) return;
			// An empty cached list counts as a miss and leads to a new download.
			if (!refresh)
			{
				List<Brand> lst = null;
				lst = AppDomain.CurrentDomain.GetData(name) as List<Brand>;
				if (lst != null && lst.Count>0)
				{
					act(lst);
					return;
				}
			}
			DownBrandQueryListAsync(url,name, act);
		}
		/// <summary>
		/// Has no in-flight guard, so each call starts its own download. On error or cancellation
		/// act is never called, and a thrown exception is logged.
		/// </summary>
		private static void DownBrandQueryListAsync(string url,string name, Action<List<Brand>> act)
		{

			var syncContext = SynchronizationContext.Current;
			if (string.IsNullOrEmpty(url)) return;
			Global.GetDataAtUrlAsync(url, null, (s, e) =>
			{
				try
				{
					if (e != null && e.Error == null && !e.Cancelled)
					{
						// The response is GBK text that starts with a script assignment. Removing
						// that prefix leaves a plain JSON array for the deserializer.
						var data = System.Text.Encoding.GetEncoding("gbk").GetString(e.Result).Replace("var ModelList=", string.Empty);
						var lst = JsonConvert.DeserializeObject<List<Brand>>(data);
						AppDomain.CurrentDomain.SetData(name, lst);
						syncContext.Post((p) =>
						{
							act(lst);
							act = null;
						}, null);
					}
				}
				catch (Exception ex)
				{
					Log.Error(typeof(Global), ex + ex.StackTrace);
				}
				finally
				{
					_isDownBrandQueryList = false;
				}
			});

		}
		/// <summary>
		/// Reads only the cached sub-brand list and never downloads it, so this returns null until
		/// GetSubBrandsAsync has filled the cache. Otherwise it returns the first SubBrand whose
		/// ModeList holds a model with an equal Id.
		/// </summary>
		public static SubBrand GetCorpNameById(string modelId)
		{
			var b = AppDomain.CurrentDomain.GetData("lstSubBrands");
			var lst = b as List<SubBrand>;
			if (lst == null || lst.Count == 0) return null;
			return lst.Find(s =>
			{
				if (s == null || s.ModeList == null || s.ModeList.Count == 0) return false;
				var model = s.ModeList.Find(m => m.Id.Equals(modelId));
				if (model != null) return true;
				return false;
			});
		}

		/// <summary>
		/// GetBrandById may download the brand list synchronously. This walks each group in brand.s
		/// and returns the n of the first item whose i, as a string, equals modelId, or null.
		/// </summary>
		public static string GetModelNameById(string brandId, string modelId)
		{
			var brand = GetBrandById(brandId);
			if (brand == null) return null;
			foreach (var m in brand.s)
			{
				if (m == null || m.b == null) continue;
				var c = m.b.Find(q => q.i.ToString().Equals(modelId));
				if (c == null) continue;
				return c.n;
			}
			return null;
		}
		/// <summary>
		/// When tid parses to a positive number, this downloads the trim-year list for mid and
		/// returns the name of the trim whose year matches yid and whose i matches tid, or null.
		/// Any other tid strips a brand and model prefix from TrimName instead.
		/// </summary>
		public string GetTrimName()
		{
			if (string.IsNullOrEmpty(mid)) return null;
			var tidNum=-1;
			// TryParse writes 0 when it fails, so the -1 start value never survives, and a missing
			// or non-numeric tid takes the else branch.
			int.TryParse(tid, out tidNum);
			if (tidNum > 0)
			{
				var lstModel = GetTrimYearListByModelId(mid);
				if (lstModel == null || lstModel.Count == 0) return null;
				var trimName = lstModel.Where(p => p.y + "" == yid)
					.SelectMany(p => p.t, (p, q) => new { p, q })
					.Where(a => a.q.i + "" == tid).Select(a => a.q.n).FirstOrDefault();
				return trimName;
			}
			else
			{			
				var brandName = GetBrandNameById(bid);
				if (!string.IsNullOrEmpty(brandName) && brandName.Length >= 2)
				{
					// The prefix is the brand name minus its first character, trimmed, followed by
					// the model name. For brand "X Foo" and model "Bar", the prefix "FooBar" turns
					// TrimName "FooBar-2.0 AT" into "-2.0 AT", and the next step gives "2.0 AT".
					brandName = string.Format("{0}{1}", brandName.Substring(1).Trim(), GetModelNameById(bid, mid));
				}
				else
				{
					brandName = null;
				}
				var tmp_trimName=TrimName;
				if(!string.IsNullOrEmpty(brandName) && tmp_trimName != null) tmp_trimName=tmp_trimName.Replace(brandName, null);
				if (!string.IsNullOrEmpty(tmp_trimName) && tmp_trimName.StartsWith("-")) tmp_trimName = tmp_trimName.Substring(1);
				return tmp_trimName;
			}			
		}

		/// <summary>
		/// An existing TrimName is returned as the whole name. Otherwise this fills BrandName,
		/// ModelName and TrimName on this object from the lookups and joins them with yid and the
		/// literal year suffix, such as "FooBar2012…1.6L". BrandName must be set first, because
		/// BrandNameNoInitial reads it.
		/// </summary>
		public string GetCarName()
		{
			string s = string.Empty;
			if (string.IsNullOrEmpty(TrimName))
			{
				BrandName = GetBrandNameById(bid);
				ModelName = GetModelNameById(bid, mid);
				TrimName = GetTrimName();
				s = string.Format("{0}{1}{2}款{3}", BrandNameNoInitial, ModelName, yid, TrimName);
			}
			else
			{
				s = TrimName;
			}
			return s;
		}

		/// <summary>
		/// Makes a synchronous request to the configured URL plus modelId. The response has bare
		/// keys, and the Replace chain quotes them so the JSON parser accepts it. The list comes
		/// back sorted by year ascending, with Name set to the year plus a literal suffix. An empty
		/// response gives null.
		/// </summary>
		public static List<TrimYear> GetTrimYearListByModelId(string modelId)
		{
			var url = ConfigOpts.GetKeyOfValue("carModel_url");
			var json = Global.getUrl(url + modelId).Replace("m:", "\"m\":").Replace("l:", "\"l\":")
				.Replace("y:", "\"y\":").Replace("t:", "\"t\":")
				.Replace("i:", "\"i\":").Replace("n:", "\"n\":");
			if (string.IsNullOrEmpty(json)) return null;
			var obj = JsonConvert.DeserializeObject<TrimCollection>(json);
			if (obj == null || obj.l == null) return null;
			var lstModel = obj.l;
			lstModel.Sort((x, y) => x.y.CompareTo(y.y));
			lstModel.ForEach(p => p.Name = p.y + "年");
			return lstModel;
		}

		/// <summary>
		/// Compares i as text, so brand i 35 matches "35" but not "035".
		/// </summary>
		public static Brand GetBrandById(string brandId)
		{
			var lst = GetBrandListSync();
			if (lst == null) return null;
			return lst.FirstOrDefault(p => p.i + "" == brandId);
		}
		public static string GetBrandNameById(string id)
		{
			var brand = GetBrandById(id);
			if (brand == null) return null;
			return brand.n;
		}

		/// <summary>
		/// On a cache miss, downloads synchronously on the calling thread and stores the result. A
		/// null result is stored too, which still reads as a miss, so the next call downloads
		/// again.
		/// </summary>
		public static List<Brand> GetBrandListSync()
		{
			List<Brand> lst = null;
			var brandObj = AppDomain.CurrentDomain.GetData("lstBrands");
			if (brandObj == null)
			{
				lst = GetBrandList();
				AppDomain.CurrentDomain.SetData("lstBrands", lst);
				return lst;
			}
			else return (List<Brand>)brandObj;
		}

		private static List<Brand> GetBrandList()
		{
			var url = ConfigOpts.GetKeyOfValue("brandlistUrl");
			// Strips the script prefix and newlines, quotes the bare keys i, n, e, s and b, and
			// changes single quotes to double quotes so the text parses as JSON.
			var json = Global.GetJsonStringAtUrl(url, null, System.Text.Encoding.GetEncoding("gbk")).Replace("var brandMods =", "").Replace("\n", "")
				.Replace("i:", "\"i\":").Replace("n:", "\"n\":")
				.Replace("e:", "\"e\":").Replace("s:", "\"s\":")
				.Replace("b:", "\"b\":")
				.Replace("'", "\"");
			if (string.IsNullOrEmpty(json)) return null;
			var lst = JsonConvert.DeserializeObject<List<Brand>>(json);
			return lst;
		}

		/// <summary>
		/// Builds picRoot\id\firstID.jpg, so id "88" with a first ID of 5 gives picRoot\88\5.jpg.
		/// Returns null when there is no licence picture.
		/// </summary>
		public string GetXSZPicFile()
		{
			if (lstXSZ == null || lstXSZ.Count == 0) return null;
			var filename = Path.Combine(picRoot, id + "\\" + lstXSZ.First().ID + ".jpg");
			return filename;
		}

		public string GetDJZPicFile()
		{
			if (lstDJZ == null || lstDJZ.Count == 0) return null;
			var filename = Path.Combine(picRoot, id + "\\" + lstDJZ.First().ID + ".jpg");
			return filename;
		}

		public string GetInvoicePicFile()
		{
			if (lstInvoice == null || lstInvoice.Count == 0) return null;
			var filename = Path.Combine(picRoot, id + "\\" + lstInvoice.First().ID + ".jpg");
			return filename;
		}

		/// <summary>
		/// MemberwiseClone shares every reference. Only lstPic is copied into a new list, so adding
		/// or removing pictures on the clone leaves the original alone, while the picture objects
		/// stay shared. Reading lstPic here can trigger the lazy build on the original, which sets
		/// its CoverName.
		/// </summary>
		public object Clone()
		{
			Car other = (Car)this.MemberwiseClone();
			if (lstPic != null)
			{
				other.lstPic = this.lstPic.ToArray().ToList();
			}
			return other;
		}

		/// <summary>
		/// Makes at most three attempts, and only an exception causes a retry. A Status other than
		/// "0" returns null at once. The post-decrement leaves tmpCounter at 2, 1 and then 0 inside
		/// the loop body, so only the third failure is logged before null is returned.
		/// </summary>
		public static Car GetDetailCarInfo(string carId)
		{
			var tmpCounter = 3;
			while (tmpCounter-- > 0)
			{
				try
				{
					User u = Global.GetCurrentUser();
					var url = string.Format(ConfigOpts.GetKeyOfValue("GetCarDetailInfoURL"), carId);
					using (var wc = WebClientEx.GetInstance())
					{
						var originCarInfoJson = System.Text.Encoding.GetEncoding("gbk").GetString(wc.DownloadData(url));
						var result = Global.FromJsonTo<CarJson>(originCarInfoJson);
						if (result.Status == "0") return TransferToCar(result.CarDetailInfo); else return null;
					}
				}
				catch (Exception ex)
				{
					if (tmpCounter == 0)
					{
						Log.Error(typeof(Car), ex);
						return null;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns a fresh Car and leaves this instance unchanged.
		/// </summary>
		public Car GetDetailInfo()
		{
			if (string.IsNullOrEmpty(this.id)) return null;
			return GetDetailCarInfo(id);
		}

		/// <summary>
		/// Returns null for a null source or an empty id. Otherwise it copies fields into a new Car
		/// and normalises codes along the way.
		/// </summary>
		private static Car TransferToCar(OriginCarInfo originCarInfo)
		{
			if (originCarInfo == null || string.IsNullOrEmpty(originCarInfo.id)) return null;
			var car = new Car();
			car.id = originCarInfo.id;
			car.ShowPageUrl = string.Format(ConfigOpts.GetKeyOfValue("showPageUrl"), car.id);
			car.bid = originCarInfo.bid;
			car.mid = originCarInfo.mid;
			car.yid = originCarInfo.yid;
			car.tid = originCarInfo.tid;
			car.BrandName = originCarInfo.BrandName;
			car.ModelName = originCarInfo.ModelName;
			car.TrimName = originCarInfo.TrimName;
			car.ColorName = originCarInfo.ColorName;
			car.pl = originCarInfo.pl;
			var bsxKey = CarInfo.dicBSX.Keys.FirstOrDefault(p => string.Equals(p.Trim(), originCarInfo.bsx, StringComparison.OrdinalIgnoreCase));
			// A gearbox text that matches no key is kept as it stands.
			car.bsx = bsxKey != null ? CarInfo.dicBSX[bsxKey] : originCarInfo.bsx;
			car.categroy = originCarInfo.categroy;
			// Known colour names become their numeric code, and other names are kept as text.
			car.wysid = originCarInfo.ColorName != null && dicColor.Keys.Contains(originCarInfo.ColorName) ? dicColor[originCarInfo.ColorName] : originCarInfo.ColorName;
			if (!string.IsNullOrEmpty(originCarInfo.pf))
			{
				// Lowercases the text and removes the OBD markers. If the length is unchanged
				// there was no marker, so obd is "0". Otherwise obd is "1" and the leading part of
				// the original text, in its original case, is kept. For example, "国四+OBD" keeps
				// "国四", which dicPF maps to "4".
				var pfString = originCarInfo.pf.ToLower().Replace(" obd", "").Replace("+obd", "").Replace("带obd", "").Replace("obd", "");
				if (originCarInfo.pf.Length == pfString.Length)
				{
					car.obd = "0";
					car.pf = dicPF.Keys.Contains(originCarInfo.pf) ? dicPF[originCarInfo.pf] : originCarInfo.pf;
				}
				else
				{
					car.obd = "1";
					pfString = originCarInfo.pf.Substring(0, pfString.Length);
					car.pf = dicPF.Keys.Contains(pfString) ? dicPF[pfString] : pfString;
				}
			}

			decimal k = 0;
			// Mileage is copied only when it is numeric. Otherwise it stays null, and lc then
			// reads as "".
			if (decimal.TryParse(originCarInfo.mileage, out k))
			{
				car.mileage = originCarInfo.mileage;
			}
			if (originCarInfo.ysc == "1") car.ysc = originCarInfo.ysc;
			else car.ysc = originCarInfo.TradeTimes;
			car.sf = originCarInfo.sf;
			car.cs = originCarInfo.cs;
			// For municipalities, the city field takes the district value instead.
			if (Global.IsMunicipality(car.sf)) car.cs = originCarInfo.Distinct;
			car.xz = originCarInfo.xz;
			car.cjh = originCarInfo.cjh;
			car.cph = originCarInfo.cph;
			car.scsp = originCarInfo.scsp;
			car.bx = originCarInfo.qx;
			car.nj = originCarInfo.nj;
			car.wq = originCarInfo.wq;
			car.yjg = originCarInfo.yjg;
			car.carAttrib = originCarInfo.carAttrib;
			// Takes the digits after "249:" in carAttrib, so "12:3,249:45" gives laba "45". With
			// no match, laba keeps its empty default.
			var matchLaba = Regex.Match(car.carAttrib ?? string.Empty, @"249:(?<c>\d+)");
			if (matchLaba.Success) car.laba = matchLaba.Groups["c"].Value;
			car.operatortime_c = originCarInfo.operatortime_c;
			// Replaces runs of backslashes around r and n with a real newline, so the literal text
			// a\r\nb or a\\r\\nb becomes two lines.
			if (!string.IsNullOrEmpty(originCarInfo.zs)) car.zs = Regex.Replace(originCarInfo.zs, @"(?:\\)+r(?:\\)+n", Environment.NewLine);

			// Source status codes "1" to "4" become SC_Type numbers as strings. Any other code
			// leaves Sc_type null.
			switch (originCarInfo.Sc_type)
			{
				case "1": car.Sc_type = ((int)SC_Type.Sale).ToString(); break;
				case "2": car.Sc_type = ((int)SC_Type.Shelved).ToString(); break;
				case "3": car.Sc_type = ((int)SC_Type.Delete).ToString(); break;
				case "4": car.Sc_type = ((int)SC_Type.Sell).ToString(); break;
			}

			// Any value other than "0", null included, becomes "1".
			car.CCD = originCarInfo.CCD == "0" ? "0" : "1";
			car.SalesId = originCarInfo.SalesId;
			car.DefaultSales = originCarInfo.DefaultSales;
			car.ShopAddrId = originCarInfo.ShopAddrId;
			car.ghf = originCarInfo.ghf;
			car.kyj = originCarInfo.kyj;
			car.kaj = originCarInfo.kaj;
			car.prz = originCarInfo.prz;
			car.yh = originCarInfo.yh;

			car.IsTeJia = (string.Equals(originCarInfo.tejia, "1"));
			car.Up_time = originCarInfo.UpDateTime;
			car.SpecialPrice = originCarInfo.SpecialPrice;
			
			// Up_time was set just above, so the WebSiteID -1 entry that the LstMarketing getter
			// adds on first read carries it.
			car.LstMarketing = originCarInfo.LstMarketing;

			// Picture order is the cover (InfoType 1002) first, then the pictures with an angle in
			// their own sort order, then all the rest. Except relies on LorririaPicInfo equality to
			// avoid duplicates. CoverName always names the first entry. Setting lstPic here also
			// means the lazy build in the getter never runs for this object.
			if(originCarInfo.lstPic != null && originCarInfo.lstPic.Count>0)
			{
				car.lstPic = new List<LorririaPicInfo>();
				var coverPic = originCarInfo.lstPic.FirstOrDefault(p => p.InfoType == ((int)SC_Type.IndexPic).ToString());
				if (coverPic != null)
				{
					car.lstPic.Add(coverPic);
				}

				var specialPics = originCarInfo.lstPic.FindAll(m => !string.IsNullOrEmpty(m.PicType));
				if (specialPics != null && specialPics.Count > 0)
				{
					specialPics.Sort();
					var tmp = specialPics.Except(car.lstPic).ToList();
					if (tmp != null && tmp.Count > 0) car.lstPic.AddRange(tmp);
				}

				var tmpPics = originCarInfo.lstPic.Except(car.lstPic).ToList();
				if (tmpPics != null && tmpPics.Count > 0)  car.lstPic.AddRange(tmpPics);

				car.CoverName = car.lstPic[0].ID + ".jpg";
			}
			
			// Assigned as given, possibly null. Setting them also bypasses the lazy builds, which
			// would find lst null here anyway.
			car.lstXSZ = originCarInfo.lstXSZ;
			car.lstDJZ = originCarInfo.lstDJZ;
			car.lstInvoice = originCarInfo.lstInvoice;

			car.nysid = originCarInfo.nysid;
			car.ry = originCarInfo.ry;
			car.jq = originCarInfo.jq;
			car.ggy = originCarInfo.ggy;
			car.sg = originCarInfo.sg;
			car.wgcs = originCarInfo.wgcs;
			car.yibiaotai = originCarInfo.yibiaotai;
			car.zuoyi = originCarInfo.zuoyi;
			car.ns = originCarInfo.ns;
			car.by = originCarInfo.by;
			car.zj = originCarInfo.zj;
			car.qx = originCarInfo.qx;
			car.syx = originCarInfo.syx;
			car.ccs = originCarInfo.ccs;
			car.chd = originCarInfo.chd;
			car.chdj = originCarInfo.chdj;
			car.ykj = originCarInfo.ykj;
			car.wxby = originCarInfo.wxby;
			car.xsz = originCarInfo.xsz;
			car.djz = originCarInfo.djz;
			car.fp = originCarInfo.fp;
			car.gzs = originCarInfo.gzs;
			car.hb = originCarInfo.hb;
			car.shzb = originCarInfo.shzb;
			car.yby = originCarInfo.yby;
			car.yblc = originCarInfo.yblc;
			car.zws = originCarInfo.zws;
			car.byf = originCarInfo.byf;

			car.BN = originCarInfo.BN;
			car.BC = originCarInfo.BC;
			car.BP = originCarInfo.BP;
			car.BCity = originCarInfo.BCity;
			car.BA = originCarInfo.BA;

			// Province and city ids are turned into names through CarInfo lookups.
			car.shop_province = CarInfo.GetProvinceNameById(originCarInfo.shop_province);
			car.shop_city = CarInfo.GetCityNameById(originCarInfo.shop_province, originCarInfo.shop_city);
			car.BCN = originCarInfo.BCN;
			car.AuditStatus = originCarInfo.AuditStatus;
			car.AuditRemark = originCarInfo.AuditRemark;
			car.HasComplement = originCarInfo.HasComplement;
			car.CertifyFlag= originCarInfo.CertifyFlag;
			return car;
		}

		/// <summary>
		/// Colour name to code and emission-standard text to level code, both used only by
		/// TransferToCar. Several emission spellings share one code.
		/// </summary>
		static Dictionary<string, string> dicColor = new Dictionary<string, string>();
		static Dictionary<string, string> dicPF = new Dictionary<string, string>();

		/// <summary>
		/// Runs once, before the first use of Car. Add throws on a duplicate key, so each name can
		/// appear only once.
		/// </summary>
		static Car()
		{
			dicColor.Add("黑色", "1");
			dicColor.Add("白色", "2");
			dicColor.Add("红色", "3");
			dicColor.Add("银色", "10");
			dicColor.Add("灰色", "13");
			dicColor.Add("蓝色", "5");
			dicColor.Add("香槟色", "9");
			dicColor.Add("其他颜色", "20");

			dicPF.Add("国二", "2");
			dicPF.Add("国三", "3");
			dicPF.Add("国四", "4");
			dicPF.Add("国五", "5");
			dicPF.Add("欧Ⅱ", "2");
			dicPF.Add("欧Ⅲ", "3");
			dicPF.Add("欧Ⅳ", "4");
			dicPF.Add("欧Ⅴ", "5");
			dicPF.Add("国Ⅰ", "1");
			dicPF.Add("国Ⅱ", "2");
			dicPF.Add("国Ⅲ", "3");
			dicPF.Add("国Ⅳ", "4");
			dicPF.Add("国Ⅴ", "5");
		}
	}
}
