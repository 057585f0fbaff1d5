/*
 * Base shape of the server's JSON replies, mapping the uppercase keys STATUS, RESULT, ERRCODE,
 * ERRMSG, MSG and TIMES to string properties. MarketingLogging and NoMarketingCarSources inherit
 * it and add their payload.
 */
using Newtonsoft.Json;

namespace Utility
{
    [JsonObject]
    public class Result
    {
        private string status;
        private string info;
        private string errorCode;
        private string errorMsg;
        private string message;
        private string operateTime;

        /// <summary>
        /// Kept as a string; NoMarketingManager compares it with "1" to decide whether to log the
        /// reply and return null.
        /// </summary>
        [JsonProperty("STATUS")]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        [JsonProperty("RESULT")]
        public string Info
        {
            get { return info; }
            set { info = value; }
        }

        [JsonProperty("ERRCODE")]
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        [JsonProperty("ERRMSG")]
        public string ErrorMsg
        {
            get { return errorMsg; }
            set { errorMsg = value; }
        }

        [JsonProperty("MSG")]
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// TIMES is read as text, with no date parsing.
        /// </summary>
        [JsonProperty("TIMES")]
        public string OperateTime
        {
            get { return operateTime; }
            set { operateTime = value; }
        }
    }
}
