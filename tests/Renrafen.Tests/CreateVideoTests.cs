/*
 * Runs the main-picture video tool in a shown Form that holds a Host tab, on a temporary SQLite
 * database built from the tool's update script. ToolServer's configuration is answered from an
 * in-memory dictionary through remoting proxies. Tests insert items and pictures, drive presenters
 * and buttons, then run the UI message queue until the host shows the expected view or status
 * text. Videos are checked by reading the AVI chunks with the nested Avi reader, from pictures and
 * WAV music that the private helpers generate. One test rebuilds the container with the toolbox's
 * registers and downloads items through the platform APIs from a local server process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Autofac;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.Common;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The CreateVideo tool (004, 021, 032, 037, 054, 068, 100, 210) through its own Register classes:
    /// an item's pictures and .wav music become a 9-second AVI main-picture video (its videoDetails row),
    /// which the export step copies into a dated folder. ToolServer's settings are 144's: answered here.
    /// </summary>
    public class CreateVideoTests : IDisposable
    {
        private const string ToolCode = "CREATEVIDEOTEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "createvideo-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Configuration answers. A key is the first three call arguments joined by '/', for
        /// example AppConfig/MianImageVideo/ExprotVideoPath.
        /// </summary>
        private readonly Dictionary<string, string> config = new Dictionary<string, string>();
        /// <summary>
        /// Session on the test's database, used by the helpers and the assertions.
        /// </summary>
        private Session session;
        private readonly Form form = new Form();
        /// <summary>
        /// Fills the form. The presenters show their views inside it, and tests read the current
        /// view through GetCurrentDisplayView.
        /// </summary>
        private readonly Host host = new Host { Code = ToolCode, Caption = "主图视频", Dock = DockStyle.Fill };
        /// <summary>
        /// Kept as a field so that the download test can combine these registers with the
        /// toolbox's.
        /// </summary>
        private readonly IRegisterBase[] registers =
        {
            new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(), new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
            new Renrafen.Tool.CreateVideo.Register.DaoRegister(), new Renrafen.Tool.CreateVideo.Register.ServiceRegister(),
            new Renrafen.Tool.CreateVideo.Register.PresenterRegister(), new Renrafen.Tool.CreateVideo.Register.ViewRegister()
        };

        /// <summary>
        /// The tab the shell opens the tool in.
        /// </summary>
        private class Host : ToolViewBase
        {
            /// <summary>
            /// No base data types need updating for this host.
            /// </summary>
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
            {
                needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            }

            public override void OpenTool()
            {
            }

            /// <summary>
            /// Closing is never cancelled.
            /// </summary>
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
            {
                cancelClose = false;
            }
        }

        public CreateVideoTests()
        {
            Directory.CreateDirectory(folder);
            string db = Path.Combine(folder, "tool.db");
            session = new Session(DbTypeEnum.Sqlite, db);
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(UpdateDbSql.GetUpdateSql());
            // Only sql elements under root/version are run. Unlike the book tests, a statement
            // that throws fails the constructor.
            foreach (XmlNode sql in xml.SelectNodes("root/version/sql"))
            {
                session.ExecuteNonQuery(sql.InnerText);
            }
            form.Controls.Add(host);
            // The form is shown before the tool is initialised on the host.
            form.Show();
            // what ToolPresenter.OnInitialTool does, with a database of the test's own
            ToolInfo.Intial(host, db, new Renrafen.Tool.CreateVideo.Presenter.ShopCopyOperate());
            CommonData.Initial(ToolCode);
            CurrentLoginUser.UserName = "bob";

            // the program's start makes InvokeLabel on the UI thread: the presenters report through it
            ToolServer.Initial(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            // SetUserConfig stores args[3] under the joined key. Any other call returns the stored
            // value, otherwise args[3] as a default when four arguments are passed, otherwise
            // null.
            ToolServer.ConfigData = Answer<IConfigData>((name, method, args) =>
            {
                string key = string.Join("/", args.Take(3));
                if (name == "SetUserConfig") { config[key] = (string)args[3]; return null; }
                return config.ContainsKey(key) ? config[key] : args.Length == 4 ? args[3] : null;
            });
            // Built after ToolServer and the tool info are set up.
            ObjectGetter.Initial(registers);
        }

        public void Dispose()
        {
            // Disposing the form also disposes the host and the views shown in it.
            form.Dispose();
            ToolServer.ConfigData = null;
            ToolServer.RenrafenData = null;
            // Sets ToolServer's private static invokeLabel back to null through reflection, for
            // the next test instance.
            typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Video and picture folders that the tool creates under the application directory for
            // ToolCode. An IOException (missing or locked) is ignored so that the deletes after it
            // still run.
            try { Directory.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "Video", ToolCode), true); } catch (IOException) { }
            try { Directory.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "pic", ToolCode), true); } catch (IOException) { }
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        [Fact]
        public void MainPicturesAndMusicBecomeANineSecondVideoThatIsExportedToADatedFolder()
        {
            // Item 1 with a red main picture at index 0 and a blue one at index 1.
            AddItem(1, "春季连衣裙", Picture("red.png", Color.Red), Picture("blue.png", Color.Blue));
            // Gives item 1 twelve seconds of music, longer than the video.
            ObjectGetter.GetService<IEditPicAndAddAudioService>().BatchUpdateAudio(1, Wave("music.wav", 12));

            VideoDetails video = Create();
            Avi avi = new Avi(video.VideoPath);
            Assert.Equal(36, avi.Frames.Count);                  // 9 s at 4 frames a second
            Assert.True(Colour(avi.Frames.First()).R > 200);     // the first main picture, then the second
            Assert.True(Colour(avi.Frames.Last()).B > 200);
            // 8000 samples a second at 2 bytes each is 16000 bytes a second, so 9 s is 144000
            // bytes out of the 192000 in the file.
            Assert.Equal(9 * 16000, avi.Sound.Sum(c => c.Length)); // the music's first 9 s (16-bit mono 8 kHz)
            // The length is stored as the string "9".
            Assert.Equal("9", video.VideoLength);

            config["AppConfig/MianImageVideo/ExprotVideoPath"] = Path.Combine(folder, "export");
            // The export folder name is taken from this setting.
            config["AppConfig/MianImageVideo/ExprotVideoDate"] = "20261213093000";
            ObjectGetter.GetPresenter<IExprotProgressPresenter>().Start();
            // The exported file is export, then the date setting's value, then the item name with
            // .avi.
            string exported = Path.Combine(folder, "export", "20261213093000", "春季连衣裙.avi");
            // The export view appears once copying is finished.
            Wait(() => host.GetCurrentDisplayView() is Renrafen.Tool.CreateVideo.IView.IExprotVideoView);
            // The export leaves exactly one Historydata row.
            Assert.Single(session.GetEntityListByWhere<Historydata>(null, null));
            Assert.Equal(File.ReadAllBytes(video.VideoPath), File.ReadAllBytes(exported));
        }

        /// <summary>
        /// The export of several videos reports its progress after each video, not only once all are copied.
        /// </summary>
        [Fact]
        public void ExportReportsProgressAfterEachVideo()
        {
            // Two one-byte files with different contents take the place of made videos.
            File.WriteAllBytes(Path.Combine(folder, "1.avi"), new byte[] { 1 });
            File.WriteAllBytes(Path.Combine(folder, "2.avi"), new byte[] { 2 });
            session.Insert(new VideoDetails { Id = 1, ItemId = 1, Name = "春季连衣裙", VideoPath = Path.Combine(folder, "1.avi") });
            session.Insert(new VideoDetails { Id = 2, ItemId = 2, Name = "夏季短袖", VideoPath = Path.Combine(folder, "2.avi") });
            config["AppConfig/MianImageVideo/ExprotVideoPath"] = Path.Combine(folder, "export");
            config["AppConfig/MianImageVideo/ExprotVideoDate"] = "20261213093000";
            List<int> reported = new List<int>();
            // Cast to the concrete presenter to reach its progress event.
            Renrafen.Tool.CreateVideo.Presenter.ExprotProgressPresenter export = (Renrafen.Tool.CreateVideo.Presenter.ExprotProgressPresenter)ObjectGetter.GetPresenter<IExprotProgressPresenter>();
            // Records the running total of successes plus failures at each report.
            export.ExprotVideoItemInfoProgressChanged += e => reported.Add(e.SuccessCount + e.FailCount);

            export.Start();
            Wait(() => host.GetCurrentDisplayView() is Renrafen.Tool.CreateVideo.IView.IExprotVideoView);

            // Distinct folds repeated reports together. Seeing 1 before 2 shows a report came
            // after the first copy.
            Assert.Equal(new[] { 1, 2 }, reported.Distinct());
        }

        [Fact]
        public void ChosenVideoPicturesTakeThePlaceOfTheMainPictures()
        {
            // Item with a single red main picture.
            AddItem(1, "夏季短袖", Picture("red.png", Color.Red));
            // Saves a green video picture for item 1, with null for the audio argument.
            ObjectGetter.GetPresenter<ISetVideoPicAndAudioPresenter>().OnSave(1, new List<string> { Picture("green.png", Color.Lime) }, null);

            Avi avi = new Avi(Create().VideoPath);
            // Every frame's centre is green (G above 200, R below 100), so the red main picture
            // was not used.
            Assert.All(avi.Frames, f => Assert.True(Colour(f).G > 200 && Colour(f).R < 100));
            // No audio was set, so the AVI has no sound chunks.
            Assert.Empty(avi.Sound);
        }

        /// <summary>
        /// 重新开始 clears the last run (OperationData by the user, the column the tool's script adds); the
        /// shop's items chosen on step 2 then wait for their download (state 0), which the download step takes.
        /// No download service is registered here, so both are tried and fail.
        /// </summary>
        [Fact]
        public void RestartClearsTheLastRunAndTheChosenItemsOfTheShopGoToTheDownload()
        {
            AddItem(1, "春季连衣裙");
            // ReStart must remove the item just inserted.
            ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>().ReStart();
            Assert.Empty(session.GetEntityListByWhere<Sp_item>(null, null));

            ISpItemListService shopItems = ObjectGetter.GetService<ISpItemListService>();
            // Two waiting items for the current user.
            shopItems.SaveList(new List<Sp_waitDownloadItem>
            {
                new Sp_waitDownloadItem { Name = "真丝围巾", Onlinekey = "5001", Sysid = 1, Sszgusername = "bob" },
                new Sp_waitDownloadItem { Name = "羊毛披肩", Onlinekey = "5002", Sysid = 1, Sszgusername = "bob" }
            });
            // Answers true to every IRenrafenData call.
            ToolServer.RenrafenData = Answer<IRenrafenData>((name, method, args) => true);
            ObjectGetter.GetPresenter<IChooseItemPresenter>().OnNextStep(shopItems.GetWaitDownLoadList());

            // Waits until a control on the current view shows zero successes and two failures.
            Wait(() => host.GetCurrentDisplayView().Controls.Cast<Control>().Any(c => c.Text == "成功下载商品0条，失败2条。"));
        }

        /// <summary>
        /// The download step of a Paipai seller's item and a 1688 offer: each comes through its platform's API from the
        /// stand-ins (the Paipai store, the 1688 platform server, the toolbox's own API objects), with its name, price,
        /// pictures kept locally and the Paipai item's decoded description.
        /// </summary>
        [Fact]
        public void PaipaiItemAnd1688OfferAreDownloadedThroughThePlatformsApis()
        {
            string paipai = Path.Combine(folder, "PaipaiStore", "items");
            Directory.CreateDirectory(Path.Combine(paipai, "A1B2"));
            File.Copy(Picture("red.png", Color.Red), Path.Combine(paipai, "A1B2", "1.png"));
            // StockInfo "3900,10" leads to the price 39.00 asserted below, that is 3900 divided by
            // 100. PicFiles names one file and leaves four slots null.
            File.WriteAllText(Path.Combine(paipai, "A1B2.json"), "{\"ItemCode\":\"A1B2\",\"SellerUin\":20001,\"Info\":{\"ItemName\":\"纯棉短袖T恤\","
                + "\"DetailInfo\":\"<p>纯棉 & 舒适</p>\",\"StockInfo\":[\"3900,10\"]},\"PicFiles\":[\"1.png\",null,null,null,null],\"StockImages\":[]}");
            string alibaba = Path.Combine(folder, "platform", "alibaba");
            Directory.CreateDirectory(Path.Combine(alibaba, "apps"));
            Directory.CreateDirectory(Path.Combine(alibaba, "offers"));
            // The app file is named by the key ak1 and holds the secret as1, matching the
            // credentials set below.
            File.WriteAllText(Path.Combine(alibaba, "apps", "ak1.json"), "{\"Secret\":\"as1\"}");
            // The offer's unit price is 45.5, and its one image is the file URI of the blue
            // picture.
            File.WriteAllText(Path.Combine(alibaba, "offers", "600000001.json"), "{\"offerId\":600000001,\"subject\":\"移动电源\",\"unitPrice\":45.5,"
                + "\"imageList\":[{\"originalImageURI\":\"" + new Uri(Picture("blue.png", Color.Blue)).AbsoluteUri + "\"}]}");
            int port;
            using (Process server = StandIns.Start("PlatformServer", out port, Path.Combine(folder, "platform")))
            {
                try
                {
                    // The Paipai store reads its items from this folder. The 1688 API is pointed
                    // at the local server's alibaba path.
                    Open.Paipai.PaipaiStore.Folder = Path.Combine(folder, "PaipaiStore");
                    Alibaba.Api.Util.WebUtils.PlatformServer = "http://127.0.0.1:" + port + "/alibaba";
                    AlibabaCredentials.AlibabaAppCredentials.SetAppKey("ak1");
                    AlibabaCredentials.AlibabaAppCredentials.SetAppSecret("as1");
                    // the toolbox's container (its platform APIs, the shared download services) with the tool's
                    ObjectGetter.Initial(Renrafen.Program.GetRegisters().Concat(registers));
                    // The platform API objects come from the Autofac container and are installed
                    // into ToolServer. The finally block clears them.
                    ToolServer.Paipai = ObjectGetter.Container.Resolve<IAPIPaipai>();
                    ToolServer.Alibaba = ObjectGetter.Container.Resolve<IAPIAlibaba>();
                    // Answers false to every IRenrafenData call.
                    ToolServer.RenrafenData = Answer<IRenrafenData>((name, method, args) => false);
                    ISpItemListService shopItems = ObjectGetter.GetService<ISpItemListService>();
                    shopItems.SaveList(new List<Sp_waitDownloadItem>
                    {
                        new Sp_waitDownloadItem { Name = "纯棉短袖T恤", Onlinekey = "A1B2", Sysid = (int)ShopType.拍拍, Sszgusername = "bob" },
                        new Sp_waitDownloadItem { Name = "移动电源", Onlinekey = "600000001", Sysid = (int)ShopType.阿里巴巴, Sszgusername = "bob" }
                    });
                    ObjectGetter.GetPresenter<IChooseItemPresenter>().OnNextStep(shopItems.GetWaitDownLoadList());

                    // Waits until a control on the current view shows two successes and no
                    // failures.
                    Wait(() => host.GetCurrentDisplayView().Controls.Cast<Control>().Any(c => c.Text == "成功下载商品2条，失败0条。"));
                    Sp_item item = session.GetFristEntityByWhere<Sp_item>("onlineKey={0}", "A1B2");
                    Sp_item offer = session.GetFristEntityByWhere<Sp_item>("onlineKey={0}", "600000001");
                    // The description is compared as text with the & kept.
                    Assert.Equal("纯棉短袖T恤 39.00 <p>纯棉 & 舒适</p>", item.Name + " " + item.Price.ToString("0.00") + " " + session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", item.Id).Content);
                    Assert.Equal("移动电源 45.50", offer.Name + " " + offer.Price.ToString("0.00"));
                    // Localpath is relative to AppConfig.CurrentDomainDirectory, and the stored
                    // copy must be byte-equal to the source picture.
                    Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "red.png")), File.ReadAllBytes(Path.Combine(AppConfig.CurrentDomainDirectory, session.GetFristEntityByWhere<Sp_pictures>("itemId={0}", item.Id).Localpath)));
                    Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "blue.png")), File.ReadAllBytes(Path.Combine(AppConfig.CurrentDomainDirectory, session.GetFristEntityByWhere<Sp_pictures>("itemId={0}", offer.Id).Localpath)));
                }
                finally
                {
                    // Runs even when an assertion fails: stops the server and resets every static
                    // this test set.
                    server.Kill();
                    Open.Paipai.PaipaiStore.Folder = null;
                    Alibaba.Api.Util.WebUtils.PlatformServer = null;
                    AlibabaCredentials.AlibabaAppCredentials.SetAppKey(null);
                    AlibabaCredentials.AlibabaAppCredentials.SetAppSecret(null);
                    ToolServer.Paipai = null;
                    ToolServer.Alibaba = null;
                }
            }
        }

        /// <summary>
        /// "开始制作" on the video settings page, then the page of the made videos.
        /// </summary>
        private VideoDetails Create()
        {
            // Shows the settings view in the host, so the button lookup that follows finds
            // btnCreate there.
            ObjectGetter.GetPresenter<IVideoSettingPresenter>().Start();
            ((Button)host.GetCurrentDisplayView().Controls.Find("btnCreate", true)[0]).PerformClick();
            Wait(() => host.GetCurrentDisplayView() is Renrafen.Tool.CreateVideo.IView.IVideoDetailsView);
            // Single fails unless exactly one video row was made.
            return ObjectGetter.GetService<IVideoDetailsService>().GetVideoDetailsList().Single();
        }

        private void AddItem(int id, string name, params string[] pictures)
        {
            // The item is owned by the user the constructor made current, and its online key is
            // "k" followed by the id.
            session.Insert(new Sp_item { Id = id, Name = name, Onlinekey = "k" + id, Sszgusername = "bob" });
            for (int i = 0; i < pictures.Length; i++)
            {
                // Picindex follows the argument order, so the first picture given is index 0.
                session.Insert(new Sp_pictures { Itemid = id, Picindex = i, Localpath = pictures[i] });
            }
        }

        private string Picture(string name, Color colour)
        {
            // A solid 600x400 PNG, whose path is stored as the picture's Localpath.
            string path = Path.Combine(folder, name);
            using (Bitmap bitmap = new Bitmap(600, 400))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(colour);
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// A 16-bit mono 8 kHz PCM .wav of the given length.
        /// </summary>
        private string Wave(string name, int seconds)
        {
            string path = Path.Combine(folder, name);
            // All-zero samples, seconds × 16000 bytes. For example, 12 s gives 192000 bytes.
            byte[] data = new byte[seconds * 16000];
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // The RIFF size is 36 + data: the 4-byte "WAVE", the 8-byte fmt header, 16 bytes
                // of fmt body and the 8-byte data header.
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + data.Length); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                // fmt body: size 16, format 1 (PCM), 1 channel, 8000 Hz, 16000 bytes a second,
                // block align 2, 16 bits a sample.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data")); w.Write(data.Length); w.Write(data);
            }
            return path;
        }

        private static Color Colour(byte[] jpeg)
        {
            using (Bitmap frame = new Bitmap(new MemoryStream(jpeg)))
            {
                // Every frame must be 800x800. The colour is sampled at the centre pixel, (400,
                // 400).
                Assert.Equal(new Size(800, 800), frame.Size);
                return frame.GetPixel(400, 400);
            }
        }

        /// <summary>
        /// The chunks of an AVI file's movi list: JPEG frames (00dc) and sound (01wb).
        /// </summary>
        private sealed class Avi
        {
            public readonly List<byte[]> Frames = new List<byte[]>();
            public readonly List<byte[]> Sound = new List<byte[]>();

            public Avi(string path)
            {
                byte[] b = File.ReadAllBytes(path);
                // "RIFF" at offset 0 and form type "AVI " at offset 8.
                Assert.Equal("RIFFAVI ", Encoding.ASCII.GetString(b, 0, 4) + Encoding.ASCII.GetString(b, 8, 4));
                // Chunks start at offset 12, after the RIFF header and the form type.
                Walk(b, 12, b.Length);
            }

            private void Walk(byte[] b, int pos, int end)
            {
                // Each chunk is a 4-byte id and a 4-byte little-endian size, followed by its data.
                while (pos + 8 <= end)
                {
                    string id = Encoding.ASCII.GetString(b, pos, 4);
                    int size = BitConverter.ToInt32(b, pos + 4);
                    if (id == "LIST")
                    {
                        // A LIST has a 4-byte list type after its header, so its children run from
                        // pos + 12 to pos + 8 + size.
                        Walk(b, pos + 12, pos + 8 + size);
                    }
                    else if (id == "00dc" || id == "01wb")
                    {
                        (id == "00dc" ? Frames : Sound).Add(b.Skip(pos + 8).Take(size).ToArray());
                    }
                    // Moves past the header, the data and a pad byte when the size is odd. For
                    // example, size 5 advances pos by 14.
                    pos += 8 + size + (size & 1);
                }
            }
        }

        /// <summary>
        /// Runs the UI thread's queue (the presenters report through InvokeLabel) until the condition holds.
        /// </summary>
        private static void Wait(Func<bool> condition)
        {
            // Unlike Pump, this returns at once when the condition already holds, and it checks
            // the 30-second limit before each pass.
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static T Answer<T>(Func<string, MethodInfo, object[], object> answer)
        {
            // Builds a remoting transparent proxy for T whose calls are answered by the given
            // function of member name, method and arguments.
            return (T)new AnswerProxy(typeof(T), answer).GetTransparentProxy();
        }
    }
}
