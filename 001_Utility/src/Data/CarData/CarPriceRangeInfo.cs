/*
 * Json.NET shape for a price-range reply keyed STATUS, MIN, MAX, ERRCODE and ERRMSG; a missing MIN
 * or MAX leaves that decimal at 0.
 */
using Newtonsoft.Json;

namespace Utility.Data.CarData
{
    public class CarPriceRangeInfo
    {
        private string m_Status;
        private decimal m_MinPrice;
        private decimal m_MaxPrice;
        private int m_ErrorCode;
        private string m_ErrorMsg;

        [JsonProperty("STATUS")]
        public string Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        [JsonProperty("MIN")]
        public decimal MinPrice
        {
            get { return m_MinPrice; }
            set { m_MinPrice = value; }
        }

        [JsonProperty("MAX")]
        public decimal MaxPrice
        {
            get { return m_MaxPrice; }
            set { m_MaxPrice = value; }
        }

        /// <summary>
        /// Private, yet the JsonProperty attribute lets Json.NET fill and write it; code outside
        /// the class cannot read the error code or the message.
        /// </summary>
        [JsonProperty("ERRCODE")]
        private int ErrorCode
        {
            get { return m_ErrorCode; }
            set { m_ErrorCode = value; }
        }

        [JsonProperty("ERRMSG")]
        private string ErrorMsg
        {
            get { return m_ErrorMsg; }
            set { m_ErrorMsg = value; }
        }

    }
}
