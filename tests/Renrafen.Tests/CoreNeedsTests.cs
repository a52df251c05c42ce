/*
 * Checks members shared by the core parts: XmlGetter's dotted paths, EntityCustom.GetStringNull,
 * reading memory and CPU counts, DownloadContentPic's picture regex, cleanup, protection and
 * slicing, TransContent's link stripping, CommonApiClient's form POST, and the checkbox behaviour
 * of two WinForms controls. Tests that make files, folders or listeners create them in temp
 * locations and remove them in finally blocks. The control tests put the control on a shown Form
 * so that it runs as it would on screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Controls;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>Members the core parts (147, 036, 090) took on for the parts that call them.</summary>
    public class CoreNeedsTests
    {
        [Fact]
        public void XmlGetter_FollowsDottedPathFromTheRoot()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<root><table name=\"a\">1</table><table name=\"b\">2</table><updateTime>2020-01-02</updateTime></root>");
            XmlGetter getter = new XmlGetter(doc);

            // The three children of root are the two table nodes and updateTime.
            Assert.Equal(3, getter.GetSelectedNodeChildren("root").Length);
            Assert.Equal("2020-01-02", getter.GetSelectedNode("root.updateTime").InnerText);
            // A missing step in the path gives null, and so does a first name that is not the
            // root.
            Assert.Null(getter.GetSelectedNode("root.missing"));
            Assert.Null(getter.GetSelectedNodeChildren("other"));
        }

        [Fact]
        public void EntityCustom_GetStringNull_IsNullOnlyForAbsentValues()
        {
            EntityCustom ent = new EntityCustom("t");
            ent["empty"] = DBNull.Value;
            ent["n"] = 5;

            Assert.Null(ent.GetStringNull("missing"));
            Assert.Null(ent.GetStringNull("empty"));
            // DBNull and an absent key both give null; the key lookup ignores case ("N" finds
            // "n"), and 5 comes back as "5".
            Assert.Equal("5", ent.GetStringNull("N"));
        }

        [Fact]
        public void SystemInfo_ReadsMemoryAndProcessorsOfThisMachine()
        {
            SystemInfo info = new SystemInfo();
            double totalPhysical = 0, totalVirtual = 0, available = 0, availableVirtual = 0;
            info.GetMemoryInfo(ref totalPhysical, ref totalVirtual, ref available, ref availableVirtual);
            int cores = 0, cpus = 0, processors = 0;
            info.GetCpuInfo(ref cores, ref cpus, ref processors);

            // The values depend on the machine, so only their relations are checked: available
            // within total, virtual at least physical, and cores no more than logical processors.
            Assert.True(totalPhysical > 0);
            Assert.InRange(available, 0.0, totalPhysical);
            Assert.True(totalVirtual >= totalPhysical);
            Assert.Equal(Environment.ProcessorCount, processors);
            Assert.InRange(cores, 1, processors);
            Assert.True(cpus >= 1);
        }

        [Fact]
        public void GetSourceUrlDic_GivesDecodedUrlAndItsRawText()
        {
            // The second img has an unquoted src, so the pattern must match src values both with
            // and without quotes.
            string content = "<p><img alt=\"x\" src=\"http://a.com/p.jpg?a=1&amp;b=2\" /></p><img src=" + DownloadContentPic._baohuSrcUrl + " />";
            List<Dictionary<string, string>> found = new List<Dictionary<string, string>>();
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(content, DownloadContentPic._imgPatern, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                // Each dictionary maps the src, with &amp; decoded, to the src as written.
                found.Add(DownloadContentPic.GetSourceUrlDic(m.Groups[0].Value));
            }

            Assert.Equal(2, found.Count);
            // The key has &amp; turned into &, while the value keeps the raw text that can be
            // found again in the content.
            Assert.Equal("http://a.com/p.jpg?a=1&amp;b=2", found[0]["http://a.com/p.jpg?a=1&b=2"]);
            Assert.Equal(DownloadContentPic._baohuSrcUrl, found[1][DownloadContentPic._baohuSrcUrl]);
        }

        [Fact]
        public void RemoveUselessPictures_TakesOutEmptyAndBlankPictures()
        {
            // The empty src and the empty picture are removed, and each is replaced by one &nbsp;,
            // which gives the two at the start of the result.
            string content = "<img src=\"\" /><img src=\"" + StringUtil.GetEmptyPicture() + "\"><img src=\"http://a.com/p.jpg\" />";

            Assert.Equal("&nbsp;&nbsp;<img src=\"http://a.com/p.jpg\" />", DownloadContentPic.RemoveUselessPictures(content));
        }

        [Fact]
        public void ProtectPic_CoversLargeDownloadedPicturesOnly()
        {
            string folder = Path.Combine(Path.GetTempPath(), "core-protect-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // 400 wide is protected and 399 wide is not, so the width limit lies exactly at
                // 400; both are 300 high.
                string large = SavePicture(folder, "large.jpg", 400, 300);
                string small = SavePicture(folder, "small.jpg", 399, 300);
                string content = "<img src=\"" + large + "\" /><img src=\"" + small + "\" />";
                Dictionary<string, string> protectPicList = new Dictionary<string, string>
                {
                    { large, "http://a.com/large.jpg" }, { small, "http://a.com/small.jpg" }
                };

                string protectedContent = DownloadContentPic.ProtectPic(content, protectPicList);

                // The large picture becomes a table with the picture as its background and the
                // _baohuSrcUrl image on top at the same 400 by 300; the small picture stays a
                // plain img.
                Assert.StartsWith("<table background=\"" + large + "\" width=\"400\" height=\"300\"", protectedContent);
                Assert.Contains("<img src=\"" + DownloadContentPic._baohuSrcUrl + "\" width=\"400\" height=\"300\" />", protectedContent);
                Assert.EndsWith("</table><img src=\"" + small + "\" />", protectedContent);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TransPackageContentFunction_DropsLinksAndDecodesLocalPictures()
        {
            string content = "<a href=\"http://shop.com\">店</a><img src=\"file:///tmp/my%20pic.jpg\" />";

            // The href is removed but the link text stays, and %20 in the local picture path is
            // decoded to a space.
            Assert.Equal("<a>店</a><img src=\"file:///tmp/my pic.jpg\" />", TransContent.TransPackageContentFunction(content));
        }

        [Fact]
        public void CommonApiClient_PostsTheQueryAsFormWithRefererAndCookies()
        {
            HttpListener listener = new HttpListener();
            int port = new Random().Next(20000, 40000);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            try
            {
                // Answers exactly one request and then stops, so the client is called only once.
                Thread server = new Thread(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    // Echoes the method, body, referrer and cookie, plus Chinese text in GBK, so
                    // the result shows each part was sent and that the reply was decoded as GBK.
                    byte[] reply = Encoding.GetEncoding("GBK").GetBytes(ctx.Request.HttpMethod + "|" + body + "|" + ctx.Request.UrlReferrer + "|" + ctx.Request.Cookies["nick"].Value + "|中文");
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                });
                server.Start();
                CookieCollection cookies = new CookieCollection();
                cookies.Add(new Cookie("nick", "alice"));

                // The address has no scheme, and the query string is expected to travel as the
                // POST body.
                string text = new CommonApiClient().Invoke("127.0.0.1:" + port + "/p?a=1&b=2", Encoding.GetEncoding("GBK"), "post", false, "http://ref.com/", cookies);

                // The method "post" is sent upper-cased, and the query a=1&b=2 arrives in the
                // body.
                Assert.Equal("POST|a=1&b=2|http://ref.com/|alice|中文", text);
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void ClearSelectRow_TakesTheRowOutOfTheSelectionAndUnchecksIt()
        {
            using (Form form = new Form())
            {
                RenrafenDataGridViewWithCheckBox grid = new RenrafenDataGridViewWithCheckBox();
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grid.AddCheckBoxColumn();
                grid.Columns.Add("name", "name");
                form.Controls.Add(grid);
                form.Show();
                grid.Rows.Add(true, "a");
                grid.Rows.Add(true, "b");
                grid.Rows[0].Selected = true;
                grid.Rows[1].Selected = true;

                int passes = 0;
                // At most five passes, so a ClearSelectRow that left a row selected fails the
                // assert instead of looping forever.
                while (grid.SelectedRows.Count > 0 && passes++ < 5)
                {
                    grid.ClearSelectRow(grid.SelectedRows[0]);
                }

                Assert.Equal(0, grid.SelectedRows.Count);
                // Clearing a row also unchecks its box, so both rows end up unchecked.
                Assert.Equal(false, grid.Rows[0].Cells[RenrafenDataGridViewWithCheckBox.CheckBoxColumnName].Value);
                Assert.Equal(false, grid.Rows[1].Cells[RenrafenDataGridViewWithCheckBox.CheckBoxColumnName].Value);
            }
        }

        [Fact]
        public void StateTreeView_ParentFollowsItsChildren()
        {
            using (Form form = new Form())
            {
                RenrafenStateTreeView tree = new RenrafenStateTreeView();
                tree.CheckBoxes = true;
                form.Controls.Add(tree);
                form.Show();
                RenrafenStateTreeNode parent = new RenrafenStateTreeNode { Text = "p" };
                RenrafenStateTreeNode a = new RenrafenStateTreeNode { Text = "a" };
                RenrafenStateTreeNode b = new RenrafenStateTreeNode { Text = "b" };
                RenrafenStateTreeNode group = new RenrafenStateTreeNode { Text = "g", CheckboxVisible = false };
                parent.Nodes.Add(a);
                parent.Nodes.Add(b);
                tree.Nodes.Add(parent);
                tree.Nodes.Add(group);

                a.Checked = true;
                // With one of two children checked, the parent is Indeterminate and Checked reads
                // false.
                Assert.Equal(CheckState.Indeterminate, parent.CheckState);
                Assert.False(parent.Checked);
                b.Checked = true;
                Assert.Equal(CheckState.Checked, parent.CheckState);
                parent.Checked = false;
                // Unchecking the parent unchecks every child.
                Assert.Equal(CheckState.Unchecked, a.CheckState);
                Assert.False(b.Checked);
                ((TreeNode)group).Checked = true;
                // A node with CheckboxVisible false stays unchecked even when it is set through
                // the base TreeNode.
                Assert.False(group.Checked);
            }
        }

        [Fact]
        public void XmlConfigUtil_ReadsTheOptionsOfTheNamedElement()
        {
            string path = Path.Combine(Path.GetTempPath(), "core-xmlconfig-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<urlAddress><option>http://a.com</option><!-- x --><option>http://b.com</option></urlAddress>");
            try
            {
                XmlConfigUtil util = new XmlConfigUtil(path);

                // The comment node is skipped, and an element name that is not in the file gives
                // an empty list, not null.
                Assert.Equal(new[] { "http://a.com", "http://b.com" }, util.GetXmlConfigs("urlAddress"));
                Assert.Empty(util.GetXmlConfigs("other"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void GetAllPicUrlByItemContent_ListsEachPictureOnceAsWritten()
        {
            string content = "<img src=\"http://a.com/1.jpg?x=1&amp;y=2\"><table background=\"http://a.com/2.png\"></table>"
                + "<img src='http://a.com/1.jpg?x=1&amp;y=2'><img src=\"" + DownloadContentPic._baohuSrcUrl + "\">";

            // Each picture is listed once, in order of first appearance, with &amp; kept as
            // written; table backgrounds count, and the _baohuSrcUrl image is left out.
            Assert.Equal(new[] { "http://a.com/1.jpg?x=1&amp;y=2", "http://a.com/2.png" }, DownloadContentPic.GetAllPicUrlByItemContent(content));
        }

        [Fact]
        public void CompressDescJpeg_ScalesToWidthAndCutsIntoPieces()
        {
            string folder = Path.Combine(Path.GetTempPath(), "core-compress-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string source = Path.Combine(folder, "long.jpg");
                using (Bitmap bitmap = new Bitmap(1000, 3000))
                {
                    bitmap.Save(source, ImageFormat.Jpeg);
                }
                int result;

                // The 1000 by 3000 image is scaled to width 500, giving 500 by 1500, and cut every
                // 960 rows into pieces of 960 and 540; result holds the piece count 2, and the
                // second file gets the _1 suffix.
                List<string> pieces = DownloadContentPic.CompressDescJpeg(source, Path.Combine(folder, "long_d.jpg"), 500, 960, 100 * 1024, out result);

                Assert.Equal(2, result);
                Assert.Equal(new[] { Path.Combine(folder, "long_d.jpg"), Path.Combine(folder, "long_d_1.jpg") }, pieces);
                using (Image first = Image.FromFile(pieces[0]))
                using (Image last = Image.FromFile(pieces[1]))
                {
                    Assert.Equal(new Size(500, 960), first.Size);
                    Assert.Equal(new Size(500, 540), last.Size);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        private static string SavePicture(string folder, string name, int width, int height)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                bitmap.Save(path, ImageFormat.Jpeg);
            }
            return "file:///" + path.TrimStart('/');
        }
    }
}
