using System;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Settings for each payment channel, grouped by channel; PaymentChannel picks which group is
    /// used. Key, secret and certificate password fields are plain strings and travel with every
    /// serialized copy of this object.
    /// </summary>
    [DataContract]
    [Serializable]
    /// <summary>
    /// 支付参数
    /// </summary>
   public class PayParameters
    {
        #region 微信支付参数
        /// <summary>
        /// 公众账号ID
        /// </summary>
        [DataMember]
        public string Wx_AppId { get; set; }
        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember]
        public string Wx_MchId { get; set; }
        /// <summary>
        /// 秘钥
        /// </summary>
        [DataMember]
        public string Wx_Key { get; set; }
        /// <summary>
        /// 公众帐号secert
        /// </summary>
        [DataMember]
        public string Wx_AppSecret { get; set; }
        /// <summary>
        /// 证书文件路径
        /// </summary>
        [DataMember]
        public string Wx_SSLCERT_PATH { get; set; }
        /// <summary>
        /// 证书密码
        /// </summary>
        [DataMember]
        public string Wx_SSLCERT_PASSWORD { get; set; }
        /// <summary>
        /// 异步通知回调
        /// </summary>
        [DataMember]
        public string Wx_NOTIFY_URL { get; set; }
        /// <summary>
        /// 终端IP
        /// </summary>
        [DataMember]
        public string Wx_IP { get; set; }
        /// <summary>
        /// 是否使用代理
        /// </summary>
        [DataMember]
        public string Wx_PROXY_URL { get; set; }
        /// <summary>
        /// 测速上报等级
        /// </summary>
        [DataMember]
        public string Wx_REPORT_LEVENL { get; set; }
      
        #endregion
        #region 支付宝参数
        /// <summary>
        /// 应用id
        /// </summary>
        [DataMember]
        public string Ali_AppId { get; set; }
        /// <summary>
        /// 支付宝公钥
        /// </summary>
        [DataMember]
        public string Ali_public_key { get; set; }
        /// <summary>
        /// 异步通知回调
        /// </summary>
        [DataMember]
        public string Ali_NOTIFY_URL { get; set; }
        /// <summary>
        /// 商户公钥
        /// </summary>
        [DataMember]
        public string Ali_merchant_public_key { get; set; }
        /// <summary>
        /// 商户私钥
        /// </summary>
        [DataMember]
        public string Ali_merchant_private_key { get; set; }
        /// <summary>
        /// ALI PID
        /// </summary>
        [DataMember]
        public string Ali_pid { get; set; }
        /// <summary>
        /// ALI加密方式
        /// </summary>
        [DataMember]
        public string Ali_sign_type { get; set; }
        #endregion

        #region 扫呗支付参数
        /// <summary>
        /// 扫呗商户号
        /// </summary>
        [DataMember]
        public string SweepingMerchantNo { get; set; }
        /// <summary>
        /// 扫呗终端号（自已添加）
        /// </summary>
        [DataMember]
        public string SweepingTerminalNo { get; set; }
        /// <summary>
        /// 扫呗KEY
        /// </summary>
        [DataMember]
        public string SweepingKey { get; set; }
        /// <summary>
        /// 扫呗服务商户号
        /// </summary>
        [DataMember]
        public string SweepingInstNo { get; set; }
        /// <summary>
        /// 异步通知回调
        /// </summary>
        [DataMember]
        public string SweepingNotifyUrl { get; set; }
        /// <summary>
        /// 支付地址
        /// </summary>
        [DataMember]
        public string SweepingPayUrl { get; set; }
        /// <summary>
        /// 终端IP
        /// </summary>
        [DataMember]
        public string SweepingTerminalIP { get; set; }
        #endregion

        /// <summary>
        /// 支付渠道
        /// </summary>
        [DataMember]
        public int PaymentChannel { get; set; }
    }
}
