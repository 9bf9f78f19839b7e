/*
 * Data shapes for account-related responses: a single-string wrapper, an enterprise entry, two
 * user profile shapes, a verification code and a QR code record. UserInfo is the shape
 * SysconfigInit serializes to UserToken.json and reads back, so renaming its properties changes
 * what an existing token file maps to. UserInfo2 uses camelCase names and an int array of bindings
 * for a different response shape. None of these classes holds any logic.
 */
using System.Collections.Generic;

namespace WpfCommon.Service
{
    public class Data
    {
        public string data { get; set; }
    }
    public class EnterprisesItem
    {
        public int EnterpriseId { get; set; }
        public string EnterpriseName { get; set; }
        /// <summary>
        /// A string rather than a bool, as it also is in UserInfo below.
        /// </summary>
        public string IsEnterpriseMaster { get; set; }
    }
    public class UserInfo
    {
        public int PassportId { get; set; }
        public string Nickname { get; set; }
        public string Realname { get; set; }
        public string HeadImage { get; set; }
        public string CountryCode { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public int EmailVerify { get; set; }
        public int Gender { get; set; }
        public int Status { get; set; }
        /// <summary>
        /// Written to UserToken.json together with the rest of the object by SetUserToken.
        /// </summary>
        public string IdentityToken { get; set; }
        public int CreatedBy { get; set; }
        public int IsAdmin { get; set; }
        /// <summary>
        /// Nullable, so a user with no enterprise stays null rather than 0.
        /// </summary>
        public int? EnterpriseId { get; set; }
        public string IsEnterpriseMaster { get; set; }
        public string IsBramedor { get; set; }
        /// <summary>
        /// Null when the JSON has no Enterprises array.
        /// </summary>
        public List<EnterprisesItem> Enterprises { get; set; }
    }

    /// <summary>
    /// 用于返回使用
    /// </summary>
    public class UserInfo2
    {
        public string account { get; set; }
        public int passportId { get; set; }
        public string mobile { get; set; }

        public string email { get; set; }

        public string nickName { get; set; }

        public string realName { get; set; }
        /// <summary>
        /// Nullable for the same reason as UserInfo.EnterpriseId.
        /// </summary>
        public int? enterpriseId { get; set; }

        public string enterpriseName { get; set; }

        public string departmentId { get; set; }


        public string departmentName { get; set; }

        public string positionId { get; set; }


        public string positionName { get; set; }

        /// <summary>
        /// Stays null when the response has no externalBinds array.
        /// </summary>
        public int[] externalBinds { get; set; }

        public int gender { get; set; }

        public string headImage { get; set; }

        public bool isEnterpriseVerify { get; set; }
    }

    public class VerCode
    {
        public string VerCodeId { get; set; }
        public string VerCodeSign { get; set; }
        public string VerKey { get; set; }
    }

    public class QRCode
    {
        public string CodeContent { get; set; }
        public string CodeId { get; set; }
        /// <summary>
        /// Kept as a raw string, and nothing here parses it into a time.
        /// </summary>
        public string Expiry { get; set; }
    }
}
