/*
 * Named integer codes for card and device operations, numbered 1 through 51, each equal to the
 * number in its name; only the first six carry descriptions.
 */
namespace JALVIVIK.Models
{
   /// <summary>
   /// Holds only constants, so its members are used through the type name and carry no state.
   /// </summary>
   public class DigitalType
    {
        /// <summary>
        /// 启动读卡（充值卡类型、账户卡类型） 0x34
        /// </summary>
        public const int Key_01 = 1;

         /// <summary>
         /// 启动写卡 0x32
         /// </summary>
        public const int Key_02 = 2;

         

        /// <summary>
        /// 修改卡内余额，充值时
        /// </summary>
        public const int Key_03 = 3;

        /// <summary>
        /// 信息读写
        /// </summary>
        public const int Key_04 = 4;

        /// <summary>
        /// 读建行卡联机序列 0x6F
        /// </summary>
        public const int Key_05 = 5;
        /// <summary>
        /// 读建行卡余额 0x46
        /// </summary>
        public const int Key_06 = 6;
        /// <summary>
        /// Key_07 through Key_51 have no description. Since each value equals its suffix, code that
        /// compares against a raw number and code that uses the constant agree. These are const, so
        /// their values are compiled into every calling assembly, and changing one requires
        /// rebuilding those callers too.
        /// </summary>
        public const int Key_07 = 7;
        public const int Key_08 = 8;
        public const int Key_09 = 9;
        public const int Key_10 = 10;
        public const int Key_11 = 11;
        public const int Key_12 = 12;
        public const int Key_13 = 13;
        public const int Key_14 = 14;
        public const int Key_15 = 15;
        public const int Key_16 = 16;
        public const int Key_17 = 17;
        public const int Key_18 = 18;
        public const int Key_19 = 19;
        public const int Key_20 = 20;
        public const int Key_21 = 21;
        public const int Key_22 = 22;
        public const int Key_23 = 23;
        public const int Key_24 = 24;
        public const int Key_25 = 25;
        public const int Key_26 = 26;
        public const int Key_27 = 27;
        public const int Key_28 = 28;
        public const int Key_29 = 29;
        public const int Key_30 = 30;
        public const int Key_31 = 31;
        public const int Key_32 = 32;
        public const int Key_33 = 33;
        public const int Key_34 = 34;
        public const int Key_35 = 35;
        public const int Key_36 = 36;
        public const int Key_37 = 37;
        public const int Key_38 = 38;
        public const int Key_39 = 39;
        public const int Key_40 = 40;
        public const int Key_41 = 41;
        public const int Key_42 = 42;
        public const int Key_43 = 43;
        public const int Key_44 = 44;
        public const int Key_45 = 45;
        public const int Key_46 = 46;
        public const int Key_47 = 47;
        public const int Key_48 = 48;
        public const int Key_49 = 49;
        public const int Key_50 = 50;
        /// <summary>
        /// Key_51 is the highest code, so a value above 51 matches no constant here.
        /// </summary>
        public const int Key_51 = 51;
    }
}
