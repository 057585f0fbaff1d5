/*
 * Compact JSON record of a car's state change with one-letter keys: i for the id, f for the state
 * code and d for the operation time.
 */
using System;
using Newtonsoft.Json;

namespace Utility
{
    [JsonObject]
    public class NotifyInfo
    {
        [JsonProperty(PropertyName = "i")]
        public string ID { get; set; }

        /// <summary>
        /// Private field, serialized under key f because of its JsonProperty attribute.
        /// </summary>
        [JsonProperty(PropertyName = "f")]
        string currentState;

        public NotifyInfo(string currentState)
        {
            this.currentState = currentState;
        }

        public SC_Type? State
        {
            get
            {
                // Maps codes "1" to "4" onto SC_Type values; any other code, including null, gives
                // null.
                switch (currentState)
                {
                    case "1":
                        return SC_Type.Sale;
                    case "2":
                        return SC_Type.Shelved;
                    case "3":
                        return SC_Type.Delete;
                    case "4":
                        return SC_Type.Sell;
                    default:
                        return null;
                }
            }
        }

        [JsonProperty(PropertyName = "d")]
        public DateTime optTime { get; set; }
    }
}
