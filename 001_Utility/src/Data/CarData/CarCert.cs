namespace Utility.Data.CarData
{
    /// <summary>
    /// 车辆认证信息
    /// </summary>
    public class CarCert
    {
        /// <summary>
        /// 认证证书编号
        /// </summary>
        public string CertNum { get; set; }

        /// <summary>
        /// 车型
        /// </summary>
        public string CarModel { get; set; }

        /// <summary>
        /// 车架号
        /// </summary>
        public string VIN { get; set; }

        /// <summary>
        /// 认证日期
        /// </summary>
        public string CertDate { get; set; }

        /// <summary>
        /// 认证等级
        /// </summary>
        public string CertLevel { get; set; }

        /// <summary>
        /// 认证结果
        /// </summary>
        public string CertResult { get; set; }

        /// <summary>
        /// 车身外观
        /// </summary>
        public string BodyFrame { get; set; }

        /// <summary>
        /// 变速器
        /// </summary>
        public string GearBox { get; set; }

        /// <summary>
        /// 底盘
        /// </summary>
        public string Chassis { get; set; }

        /// <summary>
        /// 漆面
        /// </summary>
        public string PaintWork { get; set; }

        /// <summary>
        /// 内舱
        /// </summary>
        public string InnerChamber { get; set; }

        /// <summary>
        /// 路试情况
        /// </summary>
        public string RoadTest { get; set; }

        /// <summary>
        /// 认证师
        /// </summary>
        public string Technician { get; set; }

        /// <summary>
        /// 复核师
        /// </summary>
        public string Reviewers { get; set; }

        /// <summary>
        /// 二维码链接内容
        /// </summary>
        public string QRCodeContent { get; set; }
    }
}
