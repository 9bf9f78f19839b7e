/*
 * Wraps the account endpoints of the cloud service. Every call goes through HttpClientHelper, so
 * requests use its BaseUrl and carry its Token whenever one is set; the class keeps no state of
 * its own. Only GetUserInfo passes the HTTP status back. The others discard it, leaving the
 * ResultModel, or null on failure, as the only outcome.
 */
using System.Net;
using WpfCommon.Models;
using WpfCommon.Service;

namespace BTSService.Services
{
    /// <summary>
    /// 账号服务: 登录、注册、找回密码、验证码、扫码登录、用户资料和头像
    /// 接口返回的都是 ResultModel 形式的JSON, 连接失败时返回null
    /// </summary>
    public class UserLoginService
    {
        public ResultModel Register(string countryCode, string account, string password, string confirmPassword, string verCodeId, string verCode)
        {
            // The verification code id and code tie this request to an earlier SendVerCode result.
            return HttpClientHelper.Post<ResultModel>("api/passport/register", new { countryCode, account, password, confirmPassword, verCodeId, verCode }, out _);
        }

        /// <summary>
        /// isVerCode为true时校验验证码, 否则校验密码
        /// </summary>
        public ResultModel<UserInfo> Login(string account, string password, bool isVerCode, string verCodeId, string verCode)
        {
            // Both the password and the code fields are always sent; the server picks which one to
            // check from isVerCode.
            return HttpClientHelper.Post<ResultModel<UserInfo>>("api/passport/login", new { account, password, isVerCode, verCodeId, verCode }, out _);
        }

        public ResultModel ForgotPassword(string account, string password, string confirmPassword, string verCodeId, string verCode)
        {
            return HttpClientHelper.Post<ResultModel>("api/passport/forgotPassword", new { account, password, confirmPassword, verCodeId, verCode }, out _);
        }

        /// <summary>
        /// type: 0手机 1邮箱
        /// </summary>
        public ResultModel<VerCode> SendVerCode(string account, int type, string eventCode)
        {
            // eventCode is passed through to the server unchanged.
            return HttpClientHelper.Post<ResultModel<VerCode>>("api/passport/sendVerCode", new { account, type, eventCode }, out _);
        }

        public ResultModel<QRCode> GetLoginQRCode()
        {
            // Returns a code and its id; the id is then polled with ValidateLoginQRCode.
            return HttpClientHelper.Get<ResultModel<QRCode>>("api/passport/loginQRCode", out _);
        }

        /// <summary>
        /// 未扫码时返回Code 666
        /// </summary>
        public ResultModel<UserInfo> ValidateLoginQRCode(string codeId)
        {
            // The code id is URL-encoded before it is put in the query.
            return HttpClientHelper.Get<ResultModel<UserInfo>>("api/passport/validateLoginQRCode?codeId=" + WebUtility.UrlEncode(codeId), out _);
        }

        /// <summary>
        /// 上传文件, 返回文件地址
        /// </summary>
        public ResultModel<string> UploadFile(int type, string fileName)
        {
            // The file goes out as multipart field "file"; type is an integer, so it is appended
            // without encoding.
            return HttpClientHelper.PostFile<ResultModel<string>>("api/file/upload?type=" + type, fileName, out _);
        }

        public ResultModel ModifyUserImg(string headImage)
        {
            // Takes an image address, such as the one UploadFile returns.
            return HttpClientHelper.Post<ResultModel>("api/user/modifyHeadImage", new { headImage }, out _);
        }

        public ResultModel ModifyUserInfo(UserModel user)
        {
            // Only the nickname, real name and gender are sent; the other UserModel fields are not
            // included.
            return HttpClientHelper.Post<ResultModel>("api/user/modifyInfo", new { nickName = user.NickName, realName = user.RealName, gender = user.Gender }, out _);
        }

        public ResultModel ModifyPassword(string oldPassword, string newPassword, string confirmPassword)
        {
            return HttpClientHelper.Post<ResultModel>("api/user/modifyPassword", new { oldPassword, newPassword, confirmPassword }, out _);
        }

        /// <summary>
        /// 当前令牌对应的用户资料, lastHttpCode为401时令牌已失效
        /// </summary>
        public ResultModel<UserInfo2> GetUserInfo(out HttpStatusCode lastHttpCode)
        {
            // lastHttpCode is 0 when the request failed before any response arrived.
            return HttpClientHelper.Get<ResultModel<UserInfo2>>("api/user/info", out lastHttpCode);
        }
    }
}
