using System;
using System.Diagnostics;
using System.IO;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// Sign-in at the maker's server (stubs/VendorServer, started here as a process on a free port)
    /// through 022's own login request: the account of the server's users.json with its password
    /// gets a login Sequence, a wrong password gets the server's error.
    /// </summary>
    public class VendorServerLoginTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "vendorlogin-" + Guid.NewGuid().ToString("N"));
        private readonly Process _server;
        private readonly string _sopUrl;

        public VendorServerLoginTests()
        {
            Directory.CreateDirectory(this._dir);
            File.WriteAllText(Path.Combine(this._dir, "users.json"),
                "[{\"UserName\":\"alice\",\"Password\":\"alice123\",\"RealName\":\"Alice\",\"UserLevel\":3,\"UsefulLife\":\"2030-12-31T00:00:00\"}]");
            int port;
            this._server = StandIns.Start("VendorServer", out port, this._dir);
            this._sopUrl = "http://127.0.0.1:" + port + "/sop";
        }

        public void Dispose()
        {
            if (!this._server.HasExited)
            {
                this._server.Kill();
                this._server.WaitForExit();
            }
            Directory.Delete(this._dir, true);
        }

        [Fact]
        public void RightPasswordGetsSequenceAndWrongOneTheError()
        {
            LoginRequest request = new LoginRequest(this._sopUrl);
            request.UserName = "alice";
            request.Password = "alice123";
            LoginResponse response = request.GetResponse();

            Assert.False(response.IsError, response.GetDisplayErrMsg());
            Assert.Equal("alice", response.UserName);
            Assert.False(string.IsNullOrEmpty(response.Sequence));

            request.Password = "alice124";
            LoginResponse refused = request.GetResponse();

            Assert.True(refused.IsError);
            Assert.True(string.IsNullOrEmpty(refused.Sequence));
            Assert.Equal("用户名或密码错误", refused.GetDisplayErrMsg());
        }
    }
}
