/*
 * Drives the Alibaba gathering tool from end to end on a temporary SQLite database. The
 * constructor does the setup: it runs the tool's SQL script, fakes the configuration service by
 * method name, fills one container with both register sets and initialises the tool view. The
 * first test recognises item links, queues them and presses the next-step button through
 * reflection, then reads back the queue, the shown view and the last step. The second test closes
 * the tool while an export runs and answers the confirmation with Cancel from a timer. The third
 * writes a link list to a CSV file and reads it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using System.Xml;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ToAlibaba.Common;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.Tool.ToAlibaba.Presenter;
using Renrafen.Tool.ToAlibaba.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// ToAlibaba (006, 039, 078, 131, 132, 220) through its own Register classes and CommOperate's:
    /// item links of Taobao and 1688 pages are gathered into the download queue and handed to the
    /// download step, which ends on the list of gathered items.
    /// </summary>
    public class ToAlibabaTests : IDisposable
    {
        /// <summary>
        /// The same code goes to CommonData, the tool view and the services; the queue and step
        /// queries below filter on it, so every place must use this one value.
        /// </summary>
        private const string ToolCode = "TOALIBABATEST";
        /// <summary>
        /// The folder is new for each test instance, so runs never share a database file; "N" gives
        /// the GUID as 32 hex digits without dashes.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "toalibaba-" + Guid.NewGuid().ToString("N"));
        private readonly ToolView toolView;

        public ToAlibabaTests()
        {
            Directory.CreateDirectory(folder);
            string db = Path.Combine(folder, "tool.db");
            CommonData.Initial(ToolCode);
            // The queue is read back for "tester" below, so the gathered records are expected to
            // be saved under this user name.
            CurrentLoginUser.UserName = "tester";
            // All seventeen arguments are null; of ToolServer's services, only ConfigData is set
            // afterwards.
            ToolServer.Initial(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetUserConfig", a => a[3] },
                { "SetUserConfig", a => null },
                { "GetSysConfig", a => (string)a[1] == "Alibaba" ? @"detail\.1688\.com/offer/(?<itemCode>\d+)\.html"
                    : (string)a[1] == "Taobao" ? @"item\.taobao\.com/item\.htm\?id=(?<itemCode>\d+)" : a[3] }
            });
            // The update script is XML, and each root/version/sql node holds one statement; the
            // statements run in document order.
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(Renrafen.Tool.ToAlibaba.DbEntity.UpdateDbSql.GetUpdateSql());
            Session session = new Session(DbTypeEnum.Sqlite, db);
            foreach (XmlNode sql in xml.SelectNodes("root/version/sql"))
            {
                // A failing statement is swallowed, so a table that already exists does not stop
                // the statements after it.
                try
                {
                    session.ExecuteNonQuery(sql.InnerText);
                }
                catch (Exception)
                {
                    // allowFail: the tables the base schema already has
                }
            }
            // CommOperate's and ToAlibaba's registers go into one container, so ToAlibaba's
            // presenters can be resolved together with CommOperate's services and views.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.PresenterRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.ViewRegister(),
                new Renrafen.Tool.ToAlibaba.Register.DaoRegister(),
                new Renrafen.Tool.ToAlibaba.Register.ServiceRegister(),
                new Renrafen.Tool.ToAlibaba.Register.PresenterRegister(),
                new Renrafen.Tool.ToAlibaba.Register.ViewRegister()
            });
            // The download step adds its view to this control's Controls; the first test reads the
            // last control added.
            toolView = new ToolView();
            toolView.Code = ToolCode;
            ToolInfo.Intial(toolView, db, new ToAlibabaOperate());
        }

        public void Dispose()
        {
            // The view is disposed before the folder is deleted. If a file is still locked, Delete
            // throws IOException, which is ignored, and the folder stays.
            toolView.Dispose();
            ToolServer.ConfigData = null;
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// The job's gathering half: the links of a 1688 offer and a Taobao item are recognised
        /// (platform and item code), queued in the page's list, stored as waiting downloads on
        /// "下一步", and the download step ends on the list of gathered items. (No detail
        /// downloader of 162 is written yet, so the list is empty and says so.)
        /// </summary>
        [Fact]
        public void GatheredLinksAreQueuedAndHandedToTheDownloadStep()
        {
            ChooseItemPresenter choose = (ChooseItemPresenter)ObjectGetter.GetPresenter<IChooseItemPresenter>();
            Dictionary<string, ProductInfo> page = new Dictionary<string, ProductInfo>();
            // The third link is the 1688 home page, which matches neither pattern. The queue
            // assertion expects exactly two records, so GetPrdInfo must return null for it.
            foreach (string url in new[] { "https://detail.1688.com/offer/600001.html", "https://item.taobao.com/item.htm?id=500002", "https://www.1688.com/" })
            {
                ProductInfo info = choose.GetPrdInfo(url, false);
                if (info != null)
                {
                    // The name is built from the item code so that the queued record can be
                    // checked; for example, 600001 gives 商品600001.
                    info.Name = "商品" + info.ItemCode;
                    page[url] = info;
                }
            }

            choose.OnDownLoadPageItems(page);
            // The private click handler is invoked by reflection with a null sender. It stores the
            // page's items as waiting downloads and moves on to the download step.
            typeof(ChooseItemView).GetMethod("btnNext_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(choose.ChooseItemView, new object[] { null, EventArgs.Empty });

            ISpWaitDownloadItemService waitService = ObjectGetter.GetService<ISpWaitDownloadItemService>();
            waitService.ToolCode = ToolCode;
            IList<Sp_waitDownloadItem> queued = waitService.GetList("tester");
            // Each record is flattened to key:sysid:name:state and the list is sorted, so the
            // order of saving does not matter. The Taobao item carries sysid 1, the 1688 offer
            // carries 7, and both are in state 1.
            Assert.Equal(new[] { "500002:1:商品500002:1", "600001:7:商品600001:1" },
                queued.Select(w => w.Onlinekey + ":" + w.Sysid + ":" + w.Name + ":" + w.Downloadstate).OrderBy(s => s).ToArray());
            // The download list must be the last control the step added to the tool view.
            ShowDownloadItemsView shown = Assert.IsType<ShowDownloadItemsView>(toolView.Controls[toolView.Controls.Count - 1]);
            Assert.Contains(shown.Controls.Cast<Control>(), c => c.Text == "您抓取的商品没有下载成功");
            IOperateService operateService = ObjectGetter.GetService<IOperateService>();
            operateService.ToolCode = ToolCode;
            // The step saved last must be ShowDownLoadItem, which shows that the tool reached the
            // download step.
            Assert.Equal((int)StepEnum.ShowDownLoadItem, operateService.GetLastStep().Option);
        }

        /// <summary>
        /// Closing the tool while the export runs, then 取消 in the confirmation: the tool stays open
        /// and the export is not stopped.
        /// </summary>
        [Fact]
        public void ExportGoesOnWhenClosingTheToolIsCancelled()
        {
            // This counts the calls to OnStop on the faked export presenter; a count of 0 means
            // the export was never stopped.
            int stops = 0;
            Renrafen.Tool.ComModule.CommOperate.View.ExportProgressView export = new Renrafen.Tool.ComModule.CommOperate.View.ExportProgressView();
            export.Presenter = Fake<Renrafen.Tool.ComModule.CommOperate.IPresenter.IExportProgressPresenter>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "OnStop", a => { stops++; return null; } }
            });
            bool cancelClose = false;
            // The shown form gives the tool view a window, so the close confirmation can open as a
            // modal dialog over it.
            using (Form form = new Form())
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                toolView.Controls.Add(export);
                form.Controls.Add(toolView);
                form.Show();
                // the confirmation is answered 取消
                timer.Tick += (sender, e) =>
                {
                    // Every 200 ms the timer sets Cancel on each open modal form, which closes the
                    // confirmation. ToList copies the forms first, because closing a form changes
                    // Application.OpenForms.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        open.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();

                // This call blocks in the modal confirmation until the timer cancels it; the
                // answer comes back through cancelClose.
                ObjectGetter.GetPresenter<IToolPresenter>().OnCloseTool(false, out cancelClose, toolView);
                // The view is removed before the form is disposed, because disposing a form
                // disposes its child controls and toolView is left for Dispose.
                form.Controls.Remove(toolView);
            }

            Assert.True(cancelClose);
            Assert.Equal(0, stops);
        }

        /// <summary>
        /// The rule the batch lists rest on: an exported link list reads back as the same names
        /// and links.
        /// </summary>
        [Fact]
        public void AnExportedLinkListImportsBack()
        {
            IChooseItemPresenter choose = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            // The CSV file is written in the test folder, so Dispose deletes it with the folder.
            string file = Path.Combine(folder, "links.csv");

            choose.Export(file, new List<LinkInfo>
            {
                new LinkInfo { LinkName = "围巾", LinkUrl = "https://detail.1688.com/offer/600001.html" },
                new LinkInfo { LinkName = "T恤", LinkUrl = "https://item.taobao.com/item.htm?id=500002" }
            });
            string error;
            List<LinkInfo> read = choose.Import(file, out error);

            // An empty error string, not null, is what a clean read returns.
            Assert.Equal(string.Empty, error);
            // Both the order and the Chinese names must come back unchanged.
            Assert.Equal(new[] { "围巾|https://detail.1688.com/offer/600001.html", "T恤|https://item.taobao.com/item.htm?id=500002" },
                read.Select(l => l.LinkName + "|" + l.LinkUrl).ToArray());
        }
    }
}
