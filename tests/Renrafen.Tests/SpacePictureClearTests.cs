using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SpacePictureClear.Common;
using Renrafen.Tool.SpacePictureClear.Dao;
using Renrafen.Tool.SpacePictureClear.IPresenter;
using Renrafen.Tool.SpacePictureClear.IView;
using Renrafen.Tool.SpacePictureClear.Presenter;
using Renrafen.Tool.SpacePictureClear.Service;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// SpacePictureClear (035, 128-130, 163-165): before a picture of the picture space is removed,
    /// the item page that uses it tells whether the item is in the warehouse, deleted, or still on
    /// sale (then the picture must stay). The tool has no Register part and no main view, so the
    /// presenter is built with its own service and dao as the registrations would.
    /// </summary>
    public class SpacePictureClearTests : IDisposable
    {
        private const string ToolCode = "SPACEPICTURECLEARTEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "spacepictureclear-" + Guid.NewGuid().ToString("N"));
        private readonly IMainSpacePictureClearPresenter presenter;

        public SpacePictureClearTests()
        {
            Directory.CreateDirectory(folder);
            ToolServer.SetDdConnString(ToolCode, Path.Combine(folder, "tool.db"));
            CommonData.Initial(ToolCode);
            presenter = new MainSpacePictureClearPresenter(new ClearView(), new MainSpacePictureClearService(new GSBDao()));
        }

        public void Dispose()
        {
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// The job: the item page's notice decides the item's state (pages in gb2312 on 127.0.0.1).
        /// </summary>
        [Fact]
        public void ItemPageNoticeDecidesWhetherItsPicturesMayBeRemoved()
        {
            using (PageServer server = new PageServer())
            {
                Assert.Equal("仓库宝贝", presenter.GetItemInfoByOnlinekey(server.Url + "off"));
                Assert.Equal("宝贝已删除", presenter.GetItemInfoByOnlinekey(server.Url + "gone"));
                Assert.Equal("禁止删除", presenter.GetItemInfoByOnlinekey(server.Url + "sale"));
            }
        }

        /// <summary>
        /// The rule of the clear record: only the latest run is kept, and clearing it leaves none.
        /// </summary>
        [Fact]
        public void SavingAClearRecordReplacesThePreviousOne()
        {
            presenter.SaveHistoryRecordInfo("宝贝图片", "旧店铺", "2020-01-01 10:00");
            presenter.SaveHistoryRecordInfo("宝贝图片,店铺装修", "新店铺", "2020-02-02 11:00");

            Sp_itemContent record = presenter.GetHistoryRecordInfo();
            Assert.Equal("新店铺", record.Faultreason);
            Assert.Equal("宝贝图片,店铺装修", record.Content);
            Assert.Equal("2020-02-02 11:00", record.Wirelessdesc);

            presenter.DelHistoryRecordInfo();
            Assert.Null(presenter.GetHistoryRecordInfo());
        }

        private class ClearView : ISpacePictureClearView
        {
            public IMainSpacePictureClearPresenter Presenter { get; set; }
            public void ShowView() { }
        }

        /// <summary>
        /// Item pages in gb2312: "off" is delisted, "gone" deleted, anything else on sale.
        /// </summary>
        private sealed class PageServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            public string Url { get; private set; }

            public PageServer()
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                listener.Prefixes.Add(Url);
                listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            private void Serve()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    string path = context.Request.Url.AbsolutePath;
                    string body = path.EndsWith("off") ? "<div class=\"error-notice-hd\">此宝贝已下架，去看看其他宝贝吧</div>"
                        : path.EndsWith("gone") ? "<p class=\"tb-hint\">很抱歉，该商品已删除</p>"
                        : "<div class=\"tb-detail-hd\"><h1>纯棉T恤</h1></div>";
                    byte[] data = Encoding.GetEncoding("gb2312").GetBytes("<html><body>" + body + "</body></html>");
                    context.Response.ContentType = "text/html; charset=gb2312";
                    context.Response.OutputStream.Write(data, 0, data.Length);
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
