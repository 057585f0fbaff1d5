/*
 * Extends the picture record with watermark fields. FileName names a local image to upload, and
 * Remark encodes stamp positions as {X=..,Y=..} text. The url is kept raw, and reading it through
 * PicUrl resolves it against BaseUrl. WatermarkManager reads ListPoint to place stamps and
 * OriginalUrlString to resend urls.
 */
using Newtonsoft.Json;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Utility.Data
{
    [JsonObject]
    public class WatermarkItem : Belrefen2ScPicData
    {
        protected const string BaseUrl = "http://images.example/";

        private Regex regexPoint = new Regex(@"{X=(?<x>\d+),Y=(?<y>\d+)}", RegexOptions.Compiled);

        /// <summary>
        /// Holds the url exactly as deserialized or set; the PicUrl override stores values here.
        /// </summary>
        private string url = "";

        private string _fileName;

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// 坐标 x,y
        /// </summary>
        [JsonProperty("remark")]
        public string Remark { get; set; }

        public Point Position
        {
            get 
            {
                // Only the first {X=..,Y=..} in Remark is read; an empty Remark or no match yields
                // (0,0).
                if(string.IsNullOrEmpty(Remark))
                    return Point.Empty;
                var match = Regex.Match(Remark, @"{X=(?<x>\d+),Y=(?<y>\d+)}");
                int x = 0, y = 0;
                if (match.Success)
                {
                    int.TryParse(match.Groups["x"].Value, out x);
                    int.TryParse(match.Groups["y"].Value, out y);
                }
                var pt = new Point(x, y);
                return pt;
            }
            set
            {
                // Point.ToString produces the {X=..,Y=..} form the getter parses. Setting Position
                // replaces Remark with that single point.
                Remark = value.ToString();
            }
        }

        public List<Point> ListPoint
        {
            get
            {
                List<Point> listPoint = new List<Point>();
                if (string.IsNullOrEmpty(Remark)) return listPoint;

                // Positions are separated by '|', and segments that do not match are skipped.
                // "{X=10,Y=20}|bad|{X=300,Y=40}" gives two points. A new list is built on every
                // read.
                var infos = Remark.Split('|');

                int x = 0, y = 0;
                foreach (var info in infos)
                {
                    var match = regexPoint.Match(info);
                    if (match.Success)
                    {
                        int.TryParse(match.Groups["x"].Value, out x);
                        int.TryParse(match.Groups["y"].Value, out y);
                        listPoint.Add(new Point(x, y));
                    }
                }
                return listPoint;
            }
        }

        [JsonProperty("url")]
        public override string PicUrl
        {
            get 
            {
                // A relative url such as auto/123 is joined to BaseUrl, an absolute url comes back
                // unchanged, and an empty one stays empty.
                if (string.IsNullOrEmpty(url)) return string.Empty;
                var baseUri = new System.Uri(BaseUrl, System.UriKind.Absolute);
                var uri = new System.Uri(url, System.UriKind.RelativeOrAbsolute);
                var fullUri = new System.Uri(baseUri, uri);
                return fullUri.OriginalString;
            }
            set
            {
                url = value;
            }
        }

        public string OriginalUrlString
        {
            get
            {
                return url;
            }
        }

        [JsonProperty("sub_type")]
        public string SubType { get; set; }
    }
}
