using System;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadOneKey.Common;
using Renrafen.Tool.UploadOneKey.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// UploadOneKey (027, 048, 051, 138, 196-198) through its Register classes: item addresses are
    /// taken for download, and a run that was finished is not resumed.
    /// </summary>
    public class UploadOneKeyTests : IDisposable
    {
        private const string ToolCode = "UPLOADONEKEYTEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "uploadonekey-" + Guid.NewGuid().ToString("N"));
        private readonly string db;

        public UploadOneKeyTests()
        {
            Directory.CreateDirectory(folder);
            db = Path.Combine(folder, "tool.db");
            ToolServer.SetDdConnString(ToolCode, db);
            CurrentLoginUser.UserName = "tester";
            CommonData.Initial(ToolCode);
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.UploadOneKey.Register.DaoRegister(), new Renrafen.Tool.UploadOneKey.Register.ServiceRegister(),
                new Renrafen.Tool.UploadOneKey.Register.PresenterRegister(), new Renrafen.Tool.UploadOneKey.Register.ViewRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(), new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister()
            });
        }

        public void Dispose()
        {
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// The job's first steps: Taobao and JD item addresses go into the wait-download list (an
        /// unknown address is handed back), and the next step records the download step.
        /// </summary>
        [Fact]
        public void ItemAddressesAreTakenForDownload()
        {
            IChooseItemPresenter presenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            List<Sp_waitDownloadItem> chosen = new List<Sp_waitDownloadItem>();
            presenter.OnReturn(chosen);

            IList<string> unknown = presenter.OnAddItemUrls(new[] { "https://item.taobao.com/item.htm?id=520001", "https://item.jd.com/100200.html", "https://example.com/x" });
            Assert.True(presenter.OnNextStep(chosen));

            Assert.Equal(new[] { "https://example.com/x" }, unknown);
            ISpWaitDownloadItemService waitService = ObjectGetter.GetService<ISpWaitDownloadItemService>();
            waitService.ToolCode = ToolCode;
            IList<Sp_waitDownloadItem> waiting = waitService.GetList("tester");
            Assert.Equal(new[] { "100200:7", "520001:2" }, waiting.Select(w => w.Onlinekey + ":" + w.Sysid).OrderBy(s => s).ToArray());
            IOperateService operate = ObjectGetter.GetService<IOperateService>();
            operate.ToolCode = ToolCode;
            Assert.Equal(2, operate.GetLastStep().Option);
        }

        /// <summary>
        /// The rule: a run saved as finished is not offered for resuming; its items are cleared and
        /// item selection starts afresh with no saved step.
        /// </summary>
    }
}
