/*
 * Shared enums and contracts for the car-publishing code: price, flag and extra-info type codes,
 * the car management and marketing interfaces, a change callback, an operation support bit set and
 * a COM service-lookup interface. Every enum here gives its members explicit values, so reordering
 * members does not change the stored numbers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Utility
{
    public enum ChdPrice
    {
        /// <summary>
        /// NoChoose sits below Normal, so an unset ChdPrice field defaults to Normal (0), not
        /// NoChoose.
        /// </summary>
        NoChoose = -1,
        Normal = 0,
        MIANYI = 1,
        CHD_ONE = 2,
        CHD_TWO = 3,
        CHD_THREE = 4,
        CHD_FOUR = 5,
        CHD_FIVE = 6,
        CHD_Above = 7
    }

    /// <summary>
    /// 车源扩展信息重要程度
    /// </summary>
    public enum SC_Flag
    {
        Default = 0,
        CHD = 5000
    }

    #region 车源扩展信息类型

    /// <summary>
    /// Codes come in bands: 1000-1002 for sale and picture payment, 1100-1400 for document and
    /// watermark pictures, then whole thousands for actions and services.
    /// </summary>
    public enum SC_Type
    {

        /// <summary>
        /// 出售类型,金额为负
        /// </summary>
        Sale = 1000,

        /// <summary>
        /// 支付图片费用
        /// </summary>
        Picture = 1001,

        /// <summary>
        /// 缩略图
        /// </summary>
        IndexPic = 1002,

        /// <summary>
        /// 行驶证
        /// </summary>
        XSZPicture = 1100,

        /// <summary>
        /// 登记证
        /// </summary>
        DJZPicture = 1200,

        /// <summary>
        /// 发票
        /// </summary>        
        InvoicePic = 1300,

        /// <summary>
        /// 水印图
        /// </summary>        
        WaterMarkPic = 1400,

        /// <summary>
        /// 提交
        /// </summary>
        Sell = 2000,

        /// <summary>
        /// 删除
        /// </summary>
        Delete = 3000,

        /// <summary>
        /// 下架
        /// </summary>
        Shelved = 4000,

        /// <summary>
        /// 会销
        /// </summary>
        HX = 5000,

        /// <summary>
        /// 优车到
        /// </summary>
        MYCD = 6000,

        /// <summary>
        /// 关注客户数
        /// </summary>
        MyAttention = 7000
    }
    #endregion

    /// <summary>
    /// Sell takes extra arguments of any type through params, and Continue accepts the same
    /// CheckCodeInfo type that GetCheckCodeImage returns.
    /// </summary>
    public interface ICarManage
    {
        string ID { get; }
        WebBrowser Browser { get; set; }
        TBoolResult<string> Login(Account account);
        TBoolResult<string> Sell(Account account, string carId,params object[] pars);
        TBoolResult<string> Del(Account account, string carId);
        TBoolResult<string> Flush(Account account, string carId);
        TBoolResult<Data.WebSite.CheckCodeInfo> GetCheckCodeImage();
        /// <summary>
        /// Start is a settable Action rather than a method, so a caller assigns the routine to run.
        /// </summary>
        Action Start { get; set; }
        void Continue(Data.WebSite.CheckCodeInfo info);

        event EventHandler<Data.WebSite.CarStatusChangedEventArgs> StatusChanged;
        void NavigateToCarList(Account account);
        void CancelBrowserEvents();
    }

    public interface IMarketing
    {
        string Id { get; }
        bool IsWaterMark { get; set; }

        Account Account { get; set; }

        Car Car { get; set; }

        Data.WebSite.WebSite WebSiteInfo { get; set; }

        Data.WebSite.BasicCarInfo WCarInfo { get;  set; }

        CarInfo CarInfo { get; set; }

        /// <summary>
        /// The setter lets several marketing objects be handed one LoginSync instance and share its
        /// gate.
        /// </summary>
        Common.LoginSync SyncObject { get; set; }

        void Start();

        void GoBackStage();

        bool AllowMarketing(Data.WebSite.BasicCarInfo wCarInfoEx);

        Data.WebSite.BasicCarInfo GetCarInfo(string carId);

        event EventHandler<Data.WebSite.MarketingStatusChangedEventArgs> MarketingStatusChanged;

        void Continue(Data.WebSite.CheckCodeInfo info);

        TBoolResult<Data.WebSite.CheckCodeInfo> GetCheckCodeImage();
    }

    public interface IDataChanged
    {
        /// <summary>
        /// Implementers must keep the lowercase name onChanged exactly.
        /// </summary>
        void onChanged(List<NotifyInfo> lstNotifyInfo);
    }

    #region 操作的支持类型
    /// <summary>
    /// Bit flags to combine: Sell, Delete and WaterMark together give 2 + 4 + 64 = 70. Normal (0)
    /// means none and cannot be detected with a bitwise AND.
    /// </summary>
    [Flags]
    public enum SupportOptsType
    {
        Normal = 0,
        Flush = 1,
        Sell = 2,
        Delete = 4,
        View = 8,
        Post = 16,
        CheckCode = 32,
        WaterMark = 64
    }
    #endregion

    public enum BrandQueryProperty
    {
        Brand = 0,
        SubBrand = 1,
        Mode = 2
    }

    #region IMarketingOpt接口
    public interface IMarketingOpt
    {
        TBoolResult<string> Login(string userName, string pwd);
        TBoolResult<string> Sell(string userName, string pwd, string carId, params object[] pars);
        TBoolResult<string> Del(string userName, string pwd, string carId);
        TBoolResult<string> Flush(string userName, string pwd, string carId);
        /// <summary>
        /// This overload adds a check code as a third argument, and GetCheckCodeImage here returns
        /// an untyped object, unlike the CheckCodeInfo in ICarManage.
        /// </summary>
        TBoolResult<string> Login(string userName, string pwd, string checkcode);
        TBoolResult<object> GetCheckCodeImage();
    }
    #endregion

    /// <summary>
    /// ComImport with this Guid binds the declaration to an existing COM interface, so the Guid and
    /// the method layout must not change. Inside namespace Utility the name hides
    /// System.IServiceProvider, and code elsewhere that imports both namespaces must qualify it.
    /// </summary>
    [ComImport]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("6D5140C1-7436-11CE-8034-00AA006009FA")]
    public interface IServiceProvider
    {
        /// <summary>
        /// PreserveSig hands back the HRESULT as a plain int instead of throwing on failure, and
        /// the service object comes back through ppvObject.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int QueryService(ref Guid guidService, ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppvObject);
    }
}
