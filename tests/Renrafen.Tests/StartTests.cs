using System;
using System.Diagnostics;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Xunit;
using DomainSetting = Renrafen.ToolBox.Business.IService.DomainSetting;

namespace Renrafen.Tests
{
    /// <summary>
    /// The toolbox's start (144 Program): the container of the program's Register classes, the server
    /// addresses from the settings, and the login presenter the start resolves, signing in at the maker's
    /// server (stubs/VendorServer, started here as a process on a free port).
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "starttests-" + Guid.NewGuid().ToString("N"));
        private readonly Process _server;
        private readonly int _port;
        private readonly string _sopUrl = DomainSetting.SopUrl;

        public StartTests()
        {
            Directory.CreateDirectory(this._dir);
            File.WriteAllText(Path.Combine(this._dir, "users.json"),
                "[{\"UserName\":\"alice\",\"Password\":\"alice123\",\"RealName\":\"Alice\",\"UserLevel\":3,\"UsefulLife\":\"2030-12-31T00:00:00\"}]");
            this._server = StandIns.Start("VendorServer", out this._port, this._dir);
        }

        public void Dispose()
        {
            if (!this._server.HasExited)
            {
                this._server.Kill();
                this._server.WaitForExit();
            }
            AppConfig.ConfigFilePath = null;
            DomainSetting.SopUrl = this._sopUrl;
            Directory.Delete(this._dir, true);
        }

        [Fact]
        public void LoginPresenterOfTheStartSignsInAndSetsTheCurrentUser()
        {
            string settings = Path.Combine(this._dir, "AppConfig.xml");
            File.WriteAllText(settings, "<settings><section name=\"AppConfig\"><group name=\"Domain\"><add key=\"Sop\" value=\"http://127.0.0.1:"
                + this._port + "/sop\" /></group></section></settings>");
            AppConfig.ConfigFilePath = settings;
            CurrentLoginUser.UserName = null;
            CurrentLoginUser.Sequence = null;

            ObjectGetter.Initial(Renrafen.Program.GetRegisters());
            Renrafen.Program.SetDomains();
            App.Login.Presentation.ILoginPresenter login = ObjectGetter.GetPresenter<App.Login.Presentation.ILoginPresenter>();

            // The account and the MD5 of its password, as the start hands them on when it is given them.
            Assert.True(login.LoginUseSequence("alice", MD5Crypt.Encrypt("alice123")));
            Assert.Equal("alice", CurrentLoginUser.UserName);
            Assert.False(string.IsNullOrEmpty(CurrentLoginUser.Sequence));
        }
    }
}
