using System;
using System.Text;
using Utility.Data.WebSite;

namespace Utility.Data.WebSite
{



    /// <summary>
    /// 以模拟浏览器方式来进行销售的工作流程模式
    /// </summary>
    public enum MarketingMode
    {
        /// <summary>
        ///上传方式
        /// </summary>
        Post,


        /// <summary>
        ///浏览器方式
        /// </summary>
        Handler
    }


}
