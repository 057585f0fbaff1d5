/*
 * Models one dealer's business summary for Newtonsoft JSON, mapping each property to the
 * snake_case key in its JsonProperty attribute, with a list of cars attached. Values are set
 * either one by one through the setters or all at once through the ten-argument constructor.
 * Nothing is validated or derived, so any property may stay null or zero.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;


namespace Utility
{
    public class BusinessInfoCollect
    {
        /// <summary>
        /// Reference fields start as null and numeric ones at zero, so a default-constructed
        /// instance serializes those defaults for any value never set.
        /// </summary>
        private string _BusinessName = null;
        private List<string> _CHDJS = null;
        private decimal _avePrice = 0m;
        private int _chdCount = 0;
        private string _Contact = null;
        private string _ContactNumber = null;
        private string _province = null;
        private string _city = null;
        private string _adrs = null;
        private string _userid = null;

        private List<Car> _cars = null;

        [JsonProperty("com_shortname")]
        public string BusinessName
        {
            get { return _BusinessName; }
            set { _BusinessName = value; }
        }

        /// <summary>
        /// Has no JsonProperty, so Newtonsoft uses the property name itself, CHDJS, as the key;
        /// Cars below behaves the same way.
        /// </summary>
        public List<string> CHDJS
        {
            get { return _CHDJS; }
            set { _CHDJS = value; }
        }

        [JsonProperty("avg_price")]
        public decimal AveragePrice
        {
            get { return _avePrice; }
            set { _avePrice = value; }
        }

        [JsonProperty("chd_counts")]
        public int CHDCount
        {
            get { return _chdCount; }
            set { _chdCount = value; }
        }

        [JsonProperty("contact_name")]
        public string Contact
        {
            get { return _Contact; }
            set { _Contact = value; }
        }

        [JsonProperty("phone")]
        public string ContactNumber
        {
            get { return _ContactNumber; }
            set { _ContactNumber = value; }
        }

        [JsonProperty("address_province")]
        public string Province
        {
            get { return _province; }
            set { _province = value; }
        }

        [JsonProperty("address_city")]
        public string City
        {
            get { return _city; }
            set { _city = value; }
        }

        [JsonProperty("address")]
        public string Adrs
        {
            get { return _adrs; }
            set { _adrs = value; }
        }

        [JsonProperty("dealer_id")]
        public string UserID
        {
            get { return _userid; }
            set { _userid = value; }
        }

        public List<Car> Cars
        {
            get { return _cars; }
            set { _cars = value; }
        }

        /// <summary>
        /// 用来转换为Json字符串存数据
        /// </summary>
        [JsonProperty("operate_datetime")]
        public DateTime AttentionTime { get; set; }

        /// <summary>
        /// The parameterless constructor lets Newtonsoft create an instance before filling its
        /// properties.
        /// </summary>
        public BusinessInfoCollect()
        {
        }

        /// <summary>
        /// Fills every property except UserID and AttentionTime, which keep null and DateTime's
        /// default unless set afterwards; the lists are stored by reference as passed.
        /// </summary>
        public BusinessInfoCollect(string bn, List<string> chdjs, int count, decimal avg, string contact, string contactNo, string province, string city, string adrs, List<Car> cars)
        {
            this.BusinessName = bn;
            this.CHDJS = chdjs;
            this.CHDCount = count;
            this.AveragePrice = avg;
            this.Contact = contact;
            this.ContactNumber = contactNo;
            this.Province = province;
            this.City = city;
            this.Adrs = adrs;
            this.Cars = cars;
        }
    }
}
