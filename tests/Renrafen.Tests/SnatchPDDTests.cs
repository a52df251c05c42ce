/*
 * Tests the SnatchPDD item page and its registered presenter. The constructor starts ToolServer,
 * answers settings with their defaults, and serves one platform, id 26, from a system-data double.
 * It then gives a new ChooseItemView a presenter double that records each list passed to
 * OnNextStep. The next button is pressed through reflection on the private btnNext_Click. Dispose
 * releases the view and clears both doubles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPDD.Common;
using Renrafen.Tool.SnatchPDD.IPresenter;
using Renrafen.Tool.SnatchPDD.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The SnatchPDD tool's item page (124 ChooseItemView, on the NanUI stand-in): the items queued in its list
    /// are handed to the download step. The tool has no presenters in the first commit: the presenter here is a
    /// recording double; the platform list comes from the system data (PinDD).
    /// </summary>
    public class SnatchPDDTests : IDisposable
    {
        /// <summary>
        /// One recorded list per OnNextStep call. The tests use Assert.Single on it to check the
        /// button handed the list on once.
        /// </summary>
        private readonly List<IList<Sp_waitDownloadItem>> handedOn = new List<IList<Sp_waitDownloadItem>>();
        private readonly ChooseItemView view;

        public SnatchPDDTests()
        {
            CommonData.Initial("SNATCHPDDTEST");
            // The shell's start: the services (set below as the page needs them) and the UI-thread InvokeLabel the page binds through.
            ToolServer.Initial(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetUserConfig", args => args[3] },
                { "GetSysConfig", args => args[3] },
                { "SetUserConfig", args => null }
            });
            // Platform id 26 with code PinDD. Its address is loopback port 1, so nothing outside
            // this machine is contacted.
            Sys_sysInfo pdd = new Sys_sysInfo { Id = 26, Code = "PinDD", Name = "拼多多", Url = "http://127.0.0.1:1/pdd/" };
            // GetSysInfos returns only this platform. GetSysInfoById answers it for id 26 and
            // returns null for any other id.
            ToolServer.SysData = Fake<ISysData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSysInfos", args => new List<Sys_sysInfo> { pdd } },
                { "GetSysInfoById", args => (int)args[0] == 26 ? pdd : null }
            });
            view = new ChooseItemView();
            view.Presenter = Fake<IChooseItemPresenter>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "OnNextStep", args => { handedOn.Add((IList<Sp_waitDownloadItem>)args[0]); return true; } }
            });
        }

        public void Dispose()
        {
            view.Dispose();
            ToolServer.ConfigData = null;
            ToolServer.SysData = null;
        }

        private void ClickNext()
        {
            // Reflection reaches the private click handler. A null sender and EventArgs.Empty are
            // what the handler receives from a click.
            typeof(ChooseItemView).GetMethod("btnNext_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void TheQueuedItemsGoToTheDownloadStep()
        {
            // One entry with code 8000001 and one with an empty code for the platform's home
            // address.
            view.BindGridView(new List<Sp_waitDownloadItem>
            {
                new Sp_waitDownloadItem { Id = 1, Sysid = 26, Onlinekey = "8000001", Name = "拼团T恤", Detailurl = "http://127.0.0.1:1/pdd/goods.html?goods_id=8000001" },
                new Sp_waitDownloadItem { Id = 2, Sysid = 26, Onlinekey = "", Name = "拼多多首页", Detailurl = "http://127.0.0.1:1/pdd/" }
            });

            ClickNext();

            // The outer Single checks one call; the inner Single checks one item. The entry
            // without a code is left out.
            Sp_waitDownloadItem item = Assert.Single(Assert.Single(handedOn));
            Assert.Equal("8000001:26:拼团T恤:http://127.0.0.1:1/pdd/goods.html?goods_id=8000001", item.Onlinekey + ":" + item.Sysid + ":" + item.Name + ":" + item.Detailurl);
        }

        [Fact]
        public void LineBreaksPastedIntoANameOrCodeAreTakenOut()
        {
            // The code ends in CR LF and the name has CR LF in its middle, as text pasted from
            // several lines would.
            view.BindGridView(new List<Sp_waitDownloadItem>
            {
                new Sp_waitDownloadItem { Id = 1, Sysid = 26, Onlinekey = "8000001\r\n", Name = "拼团\r\nT恤", Detailurl = "http://127.0.0.1:1/pdd/goods.html?goods_id=8000001" }
            });

            ClickNext();

            Sp_waitDownloadItem item = Assert.Single(Assert.Single(handedOn));
            // The trailing line break is removed from the code, giving 8000001.
            Assert.Equal("8000001", item.Onlinekey);
            // The inner line break is removed as well, joining the two halves into 拼团T恤.
            Assert.Equal("拼团T恤", item.Name);
        }

        [Fact]
        public void TheRegisteredPresenterTakesPinduoduoItemAddressesAndRefusesOthers()
        {
            // Only the common module and SnatchPDD's presenter and view registrations are loaded.
            // That is enough to resolve IChooseItemPresenter.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
                new Renrafen.Tool.SnatchPDD.Register.PresenterRegister(),
                new Renrafen.Tool.SnatchPDD.Register.ViewRegister()
            });
            IChooseItemPresenter presenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();

            int sysId = 0;
            // A goods_id of 8000001 is expected to give item code 8000001, SysId 26, and sysId set
            // to 26 through the ref argument.
            ProductInfo item = presenter.GetPrdInfo("http://mobile.yangkeduo.com/goods.html?goods_id=8000001", ref sysId, true);
            Assert.Equal("8000001:26:26", item.ItemCode + ":" + item.SysId + ":" + sysId);
            // Another marketplace's item address returns null. So does this platform's address
            // when it has no goods_id.
            Assert.Null(presenter.GetPrdInfo("https://item.jd.com/100001.html", false));
            Assert.Null(presenter.GetPrdInfo("http://mobile.yangkeduo.com/", false));
        }
    }
}
