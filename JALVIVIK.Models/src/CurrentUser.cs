/*
 * Holds the signed-in user's identity, role, business and organisation details, with a static slot
 * for one instance shared across the process.
 */
using System;
using JALVIVIK.Models;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    [DataContract]
    [Serializable]
    public class CurrentUser
    {
        /// <summary>
        /// Static, so every caller in the AppDomain reads and replaces the same instance; it is
        /// null until something assigns it.
        /// </summary>
        public static CurrentUser UserModel { get; set; }

        /// <summary>
        /// Strings start empty rather than null, except MerchantID, which is not set here and stays
        /// null.
        /// </summary>
        public CurrentUser()
        {
            UserID ="";
            UserName = "";
            Account = "";
            RoleID = "";
            BusinessID = "";
            BusinessName = "";
            PermissionsType = 0;
            OrgID = "";
            OrgName = "";
        }
        [DataMember]
        public string UserID { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string Account { get; set; }
        [DataMember]
        public string RoleID { get; set; }
        [DataMember]
        public string BusinessID { get; set; }
        [DataMember]
        public string BusinessName { get; set; }
        [DataMember]
        public int PermissionsType { get; set; }
        /// <summary>
        /// 商户代码  此处的商户是物业或节点公司，用来判断系统类型
        /// </summary>
         [DataMember]
        public string  MerchantID { get; set; }
        [DataMember]
        public string OrgID { get; set; }
        [DataMember]
        public string OrgName { get; set; }
    }
}
