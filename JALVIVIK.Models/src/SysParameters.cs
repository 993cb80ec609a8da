using System;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Card reader, device and billing settings.
    /// </summary>
    [DataContract]
    [Serializable]
   public class SysParameters
    {
        /// <summary>
        /// DataContractSerializer does not run constructors or property initializers, so a
        /// deserialized instance does not get these defaults (nor IsAllowOffline = 1) for members
        /// absent from the data; they stay 0 or null.
        /// </summary>
        public SysParameters()
        {
            // The values below are instruction arguments passed to the card reader; keep them in
            // step with the reader's command set.
            Search_DM = 3;
            Beep = 27;
            CommonDirective = 100;
            Readserial = 1;
            Read = 52;
            Write = 50;
            Update = 51;
            UpdataBurseValue = 106;
            Read_BusBursebal2 = 70;

            // Milliseconds, so 5000 is 5 seconds of waiting for a device reply.
            WaitTime = 5000;
            // 1 selects control-word mode, in which KeyType is overridden by the default
            // management key.
            ModeType = 1;
            KeyType = 0;
            // Card attribute control word as a hex string of 8 characters (4 bytes).
            ControlWord = "FF078069";
        }
        /// <summary>
        /// 积分仓分启用状态：1启用，0未启用
        /// </summary>
        [DataMember]
        public int IntegralStatus { get; set; }
        /// <summary>
        /// 钱包类型（仅适用于多钱包）
        /// </summary>
        [DataMember]
        public int WalletType { get; set; }
        /// <summary>
        /// 是否正式消费（1-正式消费 0-测试消费）
        /// </summary>
        [DataMember]
        public int IsReallyPayment { get; set; }
        /// <summary>
        /// 打印状态：1-启用 0-停用
        /// </summary>
        [DataMember]
        public int PrintStatus { get; set; }
        /// <summary>
        /// 是否允许脱机（线下）消,1-启用，0-停用 （默认允许）
        /// </summary>
        [DataMember]
        public int IsAllowOffline { get; set; } = 1;
        /// <summary>
        /// 换卡天数
        /// </summary>
        [DataMember]
        public int ChangeCardDays { get; set; }
        /// <summary>
        /// 查询天数
        /// </summary>
        [DataMember]
        public int QueryDays { get; set; }
        /// <summary>
        /// 单笔最大充值金额
        /// </summary>
        [DataMember]
        public decimal MaxChargeAmount { get; set; }
        /// <summary>
        /// 最小充值单位：1-角 2-分
        /// </summary>
        [DataMember]
        public int ChargeUnit { get; set; }
        /// <summary>
        /// 消费累积计价单位：1-角 2-分
        /// </summary>
        [DataMember]
        public int ConsumeUnit { get; set; }
        /// <summary>
        /// T设备型号
        /// </summary>
        [DataMember]
        public string DeviceModel { get; set; }
        /// <summary>
        /// 网络编号/机号
        /// </summary>
        [DataMember]
        public string DeviceNO { get; set; }

        /// <summary>
        /// 串口
        /// </summary>
        [DataMember]
        public string Com { get; set; }

        /// <summary>
        /// 波特率
        /// </summary>
        [DataMember]
        public int BaudRate { get; set; }

        /// <summary>
        /// 通讯方式
        /// </summary>
        [DataMember]
        public int CommType { get; set; }

        /// <summary>
        /// USB解析参数
        /// </summary>
        [DataMember]
        public string UsbParas { get; set; }
        /// <summary>
        /// 卡模块1-HID读卡器 2-天华读卡器
        /// </summary>
        [DataMember]
        public int CardModel { get; set; }
        /// <summary>
        /// 卡类型：0表示IC卡，1表示CPU卡
        /// </summary>
        [DataMember]
        public int UseCardType { get; set; }
        /// <summary>
        /// 操作人卡号
        /// </summary>
        [DataMember]
        public string Operator { get; set; }
        /// <summary>
        /// 是否赠送水量 0.不赠送 1.赠送
        /// </summary>
        [DataMember]
        public int IsGiven { get; set; }
        /// <summary>
        /// CPU卡KEY
        /// </summary>
        [DataMember]
        public string CpuKey { get; set; }
        /// <summary>
        /// 最小提卡间隔时间（秒） 小于该时间不记录最新交易记录
        /// </summary>
        [DataMember]
        public int IntervalTime { get; set; }
        /// <summary>
        /// 水表高低顺序，0：低位在前，1：高位在前
        /// </summary>
        [DataMember]
        public int HLReverse { get; set; }
        /// <summary>
        /// 通讯等待时间(毫秒)
        /// </summary>
        [DataMember]
        public int WaitTime { get; set; }
        /// <summary>
        /// 操作模式：0密钥模式，1控制字模式
        /// </summary>
        [DataMember]
        public int ModeType { get; set; }
        /// <summary>
        /// 密钥类型：0管理密钥，1CPU卡KEY ,当ModeType=控制字模式时使用默认管理密钥
        /// </summary>
        [DataMember]
        public int KeyType { get; set; }
        /// <summary>
        /// 卡属性控制字
        /// </summary>
        [DataMember]
        public string ControlWord { get; set; }
        /// <summary>
        /// 物业公司名称
        /// </summary>
        [DataMember]
        public string CompanyName { get; set; }
        /// <summary>
        /// 物业公司联系电话
        /// </summary>
        [DataMember]
        public string CompanyPhone { get; set; }
        /// <summary>
        /// 物业公司地址
        /// </summary>
        [DataMember]
        public string CompanyAddress { get; set; }
        /// <summary>
        /// 是否开启余播
        /// </summary>
        [DataMember]
        public int BroadcastBalance { get; set; }
        /// <summary>
        /// WiFi名称
        /// </summary>
        [DataMember]
        public string WiFiName { get; set; }
        /// <summary>
        /// wiFi密码
        /// </summary>
        [DataMember]
        public string WiFiPassword { get; set; }

        /// <summary>
        /// 消费语音是否启动启用1启用，2停用
        /// </summary>
        [DataMember]
        public int ConsumptionVoice { get; set; }

        /// <summary>
        /// 是否读卡加锁。加锁后启动钱包读卡时，不能读取后钱包卡）（0 不启用，1启用）
        /// </summary>
        [DataMember]
        public int UseReadCard { get; set; }

        #region 小区/楼栋
        /// <summary>
        /// 充值金额 限制  /联合收费
        /// </summary>
        [DataMember]
        public string RechargeAmountLimits { get; set; }
        /// <summary>
        /// 号码前缀
        /// </summary>
        [DataMember]
        public string NumberPrefix { get; set; }
        /// <summary>
        /// 后缀位数
        /// </summary>
        [DataMember]
        public int NumberDigits { get; set; }
        #endregion
        #region 小区/楼栋服务
        /// <summary>
        /// 服务域名
        /// </summary>
        [DataMember]
        public string ServiceDomainName { get; set; }
        /// <summary>
        /// 服务端口
        /// </summary>
        [DataMember]
        public int ServicePort { get; set; }
        /// <summary>
        /// 白名单周期
        /// </summary>
        [DataMember]
        public int WhiteListPeriod { get; set; }
        /// <summary>
        /// 是否启用水控设备
        /// </summary>
        [DataMember]
        public int IsUseWaterDevice { get; set; }
        #endregion

        /// <summary>
        ///e3已从  注册表内取出
        /// </summary>

        [DataMember]
        public int Search_DM { get; set; }


        /// <summary>
        /// 蜂鸣声实参
        /// </summary>
        [DataMember]
        public int Beep { get; set; }

        /// <summary>
        /// 普通指令实参
        /// </summary>
        [DataMember]
        public int CommonDirective { get; set; }

        /// <summary>
        /// 实参，普通指令
        /// </summary>
        [DataMember]
        public int Readserial { get; set; }

        /// <summary>
        /// 读制定区域实参
        /// </summary>
        [DataMember]
        public int Read { get; set; }

        /// <summary>
        /// 写制定区域实参
        /// </summary>
        [DataMember]
        public int Write { get; set; }

        /// <summary>
        /// 更新制定区域实参
        /// </summary>
        [DataMember]
        public int Update { get; set; }

        /// <summary>
        /// 修改类钱包卡内余额，丢失卡金额转移时
        /// </summary>
        [DataMember]
        public int UpdataBurseValue { get; set; }
        /// <summary>
        /// 读出用户卡的钱包2
        /// </summary>
        [DataMember]
        public int Read_BusBursebal2 { get; set; }
        /// <summary>
        /// 公共扇区
        /// </summary>
        [DataMember]
        public int PubSector { get; set; }

        /// <summary>
        /// 钱包扇区
        /// </summary>
        [DataMember]
        public int BurseSector { get; set; }

        /// <summary>
        /// 新的密钥A
        /// </summary>
        [DataMember]
        public string sKeyA { get; set; }
        /// <summary>
        /// 新的密钥B
        /// </summary>
        [DataMember]
        public string sKeyB { get; set; }

        /// <summary>
        /// 旧的密钥A
        /// </summary>
        [DataMember]
        public string oldsKeyA { get; set; }
        /// <summary>
        /// 旧的密钥B 
        /// </summary>
        [DataMember]
        public string oldsKeyB { get; set; }

    }
}
