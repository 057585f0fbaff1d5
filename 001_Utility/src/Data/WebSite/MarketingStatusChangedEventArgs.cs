/*
 * Event data for a change of MarketingStatus on one website. It carries the mode, a show flag, the
 * car id and URL the website returned, an error report string and an optional error type. Message
 * prefers the error type's description over stored text.
 */
using System;

namespace Utility.Data.WebSite
{
    public class MarketingStatusChangedEventArgs : EventArgs
    {
        private string errorMsg;
        private Utility.Enum.MarketingStatus status;
        private MarketingMode mode;
        private bool isShow;
        private string websiteCarId;
        private string websiteCarUrl;
        private string errorReportStr;
        private int websiteId;
        private Enum.ErrorType? errorType;

        public Utility.Enum.MarketingStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public MarketingMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public bool IsShow
        {
            get { return isShow; }
            set { isShow = value; }
        }

        public string Message
        {
            get 
            {
                // When ErrorType is set, Global.GetErrorDesc supplies the text, and any value
                // assigned through the setter stays hidden until ErrorType is cleared to null.
                if (ErrorType.HasValue)
                    return Global.GetErrorDesc(ErrorType.Value);
                else
                    return errorMsg;
            }
            set { errorMsg = value; }
        }

        /// <summary>
        /// 网站返回的车辆ID
        /// </summary>
        public string WebSiteCarId
        {
            get { return websiteCarId; }
            set { websiteCarId = value; }
        }

        /// <summary>
        /// 网站返回的车辆URL
        /// </summary>
        public string WebSiteCarUrl
        {
            get { return websiteCarUrl; }
            set { websiteCarUrl = value; }
        }

        public string ErrorReportStr
        {
            get { return errorReportStr; }
            set { errorReportStr = value; }
        }

        public int WebSiteId
        {
            get { return websiteId; }
            set { websiteId = value; }
        }

        /// <summary>
        /// Nullable, so null means no categorized error; in that case Message falls back to the
        /// stored text.
        /// </summary>
        public Enum.ErrorType? ErrorType
        {
            get { return errorType; }
            set { errorType = value; }
        }
    }
}
