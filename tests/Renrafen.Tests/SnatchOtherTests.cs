/*
 * Tests JingDongShopDao against a fixed shop page that an HttpListener serves on a loopback port,
 * so the category reader fetches over real HTTP without leaving the machine. A background thread
 * answers every request with the same page until Dispose closes the listener. The option-list test
 * works on a string alone and needs no server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Renrafen.Tool.SnatchOther.Dao;
using Renrafen.Tool.SnatchOther.ViewEntity;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The SnatchOther tool's JD shop reader (084 JingDongShopDao): a JD shop page, served on this machine, gives the
    /// shop's categories for the by-category snatch; the option list of an item page is taken out before its links
    /// are read.
    /// </summary>
    public class SnatchOtherTests : IDisposable
    {
        /// <summary>
        /// Holds three jOneLevelarea blocks: a heading with no link, parent 2001 with children 3001
        /// and 3002, and parent 2002 with no children. The category ids are the fourth
        /// dash-separated field of each view_search address.
        /// </summary>
        private const string ShopPage =
            "<html><body><div class=\"layout-two-left w210\">"
            + "<div class=\"jOneLevelarea\"><h3>店铺分类</h3></div>"
            + "<div class=\"jOneLevelarea\"><a title=\"上衣\" href=\"http://mall.jd.com/view_search-1000-2001-0-0-24-1.html\">上衣</a>"
            + "<ul class=\"sub\"><li><a cid=\"3001\" title=\"T恤\" href=\"http://mall.jd.com/view_search-1000-3001-0-0-24-1.html\">T恤</a></li>"
            + "<li><a cid=\"3002\" title=\"衬衫\" href=\"http://mall.jd.com/view_search-1000-3002-0-0-24-1.html\">衬衫</a></li></ul></div>"
            + "<div class=\"jOneLevelarea\"><a title=\"裤子\" href=\"http://mall.jd.com/view_search-1000-2002-0-0-24-1.html\">裤子</a></div>"
            + "</div></body></html>";

        private readonly HttpListener listener = new HttpListener();
        private readonly string shopUrl;

        public SnatchOtherTests()
        {
            // Binding to port 0 lets the system choose a free port. The port is read and released,
            // then given to HttpListener.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            shopUrl = "http://127.0.0.1:" + port + "/shop/1000.html";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // The thread is a background thread, so a GetContext still blocking cannot keep the
            // test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            // Any exception ends the loop silently. This includes the one GetContext throws once
            // Dispose has closed the listener.
            try
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = listener.GetContext();
                    // Every path gets the same page. It is UTF-8 encoded with a matching charset
                    // header, so the Chinese names arrive intact.
                    byte[] body = Encoding.UTF8.GetBytes(ShopPage);
                    context.Response.ContentType = "text/html; charset=utf-8";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        [Fact]
        public void AShopsCategoriesAreReadFromItsPageWithTheirParents()
        {
            IList<Category> categories = new JingDongShopDao().GetCategoryList(shopUrl);

            // A parent with children yields one row per child, carrying the parent's id and name.
            // A parent without children yields itself, with ParentId 0 and an empty ParentName, as
            // in 0/ 2002/裤子.
            Assert.Equal(new[] { "2001/上衣 3001/T恤", "2001/上衣 3002/衬衫", "0/ 2002/裤子" },
                categories.Select(c => c.ParentId + "/" + c.ParentName + " " + c.Id + "/" + c.Name));
        }

        [Fact]
        public void TheOptionListOfAnItemPageIsTakenOutBeforeItsLinksAreRead()
        {
            // The link to 2.html sits inside the ul with id choose. The link to 1.html sits
            // outside that list.
            string html = "<div><ul id=\"choose\"><li><a href=\"http://item.jd.com/2.html\">红色</a></li></ul>"
                + "<a href=\"http://item.jd.com/1.html\">商品</a></div>";

            string rest = new JingDongShopDao().RemoveProductMeagess(html);

            // Only the content of the choose list is removed. The link outside it must survive.
            Assert.DoesNotContain("item.jd.com/2.html", rest);
            Assert.Contains("item.jd.com/1.html", rest);
        }
    }
}
