/*
 * Gives each test its own SignInServer on a free loopback port, with one registered account. The
 * constructor points the static HttpClientHelper.BaseUrl at that server, so UserLoginService calls
 * reach it. xUnit builds a new instance per test. Dispose puts the old BaseUrl back, clears the
 * static Token and disposes the server. The tests cover a good login whose token then reads the
 * profile, and a refused wrong password.
 */
using System;
using System.Net;
using System.Net.Sockets;
using BTSService;
using BTSService.Services;
using SignIn;
using Xunit;

namespace BTS.Tests.JalraVel
{
    /// <summary>
    /// 账号服务客户端对本机的登录服务替身
    /// </summary>
    public class UserLoginServiceTests : IDisposable
    {
        readonly SignInServer _server;
        /// <summary>
        /// Field initialisers run before the constructor body, so this captures BaseUrl before it
        /// is changed.
        /// </summary>
        readonly string _oldUrl = HttpClientHelper.BaseUrl;

        public UserLoginServiceTests()
        {
            // Port 0 makes the system choose a free port. The probe is stopped so the server can
            // bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = new SignInServer("http://127.0.0.1:" + port + "/");
            _server.AddUser("13800000000", "secret");
            HttpClientHelper.BaseUrl = _server.Prefix;
        }

        public void Dispose()
        {
            HttpClientHelper.BaseUrl = _oldUrl;
            // Token is static and is set by the login test, so it is cleared to keep it out of
            // later requests.
            HttpClientHelper.Token = string.Empty;
            _server.Dispose();
        }

        [Fact]
        public void GoodLoginGivesATokenThatReadsTheProfile()
        {
            var service = new UserLoginService();
            var result = service.Login("13800000000", "secret", false, string.Empty, null);

            Assert.True(result.Success);
            Assert.Equal("13800000000", result.Data.Mobile);
            Assert.False(string.IsNullOrEmpty(result.Data.IdentityToken));

            // GetUserInfo takes no token argument. The profile request is expected to carry this
            // static token.
            HttpClientHelper.Token = result.Data.IdentityToken;
            var info = service.GetUserInfo(out HttpStatusCode code);
            Assert.Equal(HttpStatusCode.OK, code);
            Assert.Equal("13800000000", info.Data.account);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            var service = new UserLoginService();
            var result = service.Login("13800000000", "wrong", false, string.Empty, null);

            Assert.False(result.Success);
            Assert.Null(result.Data);
            Assert.False(string.IsNullOrEmpty(result.Message));
        }
    }
}
