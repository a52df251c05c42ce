/*
 * Builds a short slideshow video for each item on a background thread. StartCreate hands the list
 * to CreateVideos, which calls CreateVideo for each item and raises progress and end events with
 * running counts. CreateVideo turns each of the item's video pictures into an 800×800 JPEG frame
 * and spreads the frames evenly over 9 seconds at 4 frames per second. It then adds an optional
 * wav sound track, writes an AVI named after the item ID and replaces the item's video details
 * record. Pictures that cannot be loaded are skipped, and an item with none left counts as a
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IDao;
using Renrafen.Tool.CreateVideo.IService;
using VideoEncoder;

namespace Renrafen.Tool.CreateVideo.Service
{
    /// <summary>
    /// 制作主图视频的服务类：每个商品的视频图片（设置的序号10～15的图片，没有时为主图）依次显示，
    /// 背景音乐为商品设置的wav文件，视频写入工具的Video文件夹并记录到视频明细表
    /// </summary>
    public class CreateVideoDetailsService : ICreateVideoDetailsService
    {
        /// <summary>
        /// 主图视频长度（秒）：超过9秒长度的声音只取前9秒，不足的补静音
        /// </summary>
        public const int VideoSeconds = 9;

        /// <summary>
        /// 每秒帧数
        /// </summary>
        public const int FramesPerSecond = 4;

        /// <summary>
        /// 视频画面大小（主图为正方形）
        /// </summary>
        public const int VideoSize = 800;

        private ICreateVideoDao _createVideoDao;

        /// <summary>
        /// Both events are raised on the worker thread, so handlers that touch controls must move
        /// the work to the UI thread themselves.
        /// </summary>
        public event CreateProgressChangedHandler CreateVideoItemInfoProgressChanged;

        public event CreateVideoEndHandler CreateVideoEnd;

        public CreateVideoDetailsService(ICreateVideoDao createVideoDao)
        {
            _createVideoDao = createVideoDao;
        }

        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 视频存放文件夹
        /// </summary>
        private string VideoFolder
        {
            // The folder is built from CommonData.ToolCode, not from the ToolCode property.
            get { return Path.Combine(AppConfig.CurrentDomainDirectory, "Video", Common.CommonData.ToolCode); }
        }

        /// <summary>
        /// 在工作线程上为每个商品制作视频
        /// </summary>
        public void StartCreate(IList<Sp_item> itemList)
        {
            Thread t = new Thread(new ParameterizedThreadStart(CreateVideos));
            t.IsBackground = true;
            t.Start(itemList);
        }

        private void CreateVideos(object obj)
        {
            // A null or wrongly typed argument becomes an empty list, so only CreateVideoEnd is
            // raised, with every count at zero.
            IList<Sp_item> itemList = obj as IList<Sp_item> ?? new List<Sp_item>();
            CreateVideoEndViewEntity viewEntity = new CreateVideoEndViewEntity();
            viewEntity.TotalCount = itemList.Count;
            foreach (Sp_item item in itemList)
            {
                try
                {
                    if (CreateVideo(item))
                    {
                        viewEntity.SuccessCount += 1;
                    }
                    else
                    {
                        viewEntity.FailCount += 1;
                    }
                }
                catch (Exception ex)
                {
                    // An exception from one item is logged and counted as a failure, and the loop
                    // goes on with the next item.
                    viewEntity.FailCount += 1;
                    Log.WriteLog("制作主图视频失败：" + item.Name, ex);
                }
                // Progress is reported after every item with the same entity instance, whose
                // counts keep accumulating.
                if (CreateVideoItemInfoProgressChanged != null)
                {
                    CreateVideoItemInfoProgressChanged(viewEntity);
                }
            }
            if (CreateVideoEnd != null)
            {
                CreateVideoEnd(viewEntity);
            }
        }

        /// <summary>
        /// 制作一个商品的视频；没有可用的图片时返回false
        /// </summary>
        private bool CreateVideo(Sp_item item)
        {
            // CreateDirectory does nothing when the folder already exists, and the folder must
            // exist before the AVI and any downloaded pictures are written.
            Directory.CreateDirectory(VideoFolder);
            List<byte[]> pictures = new List<byte[]>();
            foreach (Sp_pictures pic in GetVideoPictures(item.Id))
            {
                byte[] frame = GetFrame(pic);
                if (frame != null)
                {
                    pictures.Add(frame);
                }
            }
            if (pictures.Count == 0)
            {
                Log.WriteLog("商品没有可用的视频图片：" + item.Name);
                return false;
            }

            // 每张图片显示相同的时间
            int frameCount = VideoSeconds * FramesPerSecond;
            List<byte[]> frames = new List<byte[]>();
            for (int i = 0; i < frameCount; i++)
            {
                // Example: 36 frames and 3 pictures give i*3/36, so frames 0–11 use picture 0,
                // 12–23 picture 1 and 24–35 picture 2, each shown for 3 seconds; with more than 36
                // pictures, some are never shown.
                frames.Add(pictures[i * pictures.Count / frameCount]);
            }

            WaveFile sound = null;
            // The sound path is read from Shopsortnames; only an existing file ending in .wav (in
            // any case) is used, otherwise the video has no sound.
            string audioPath = item.Shopsortnames;
            if (!string.IsNullOrEmpty(audioPath) && audioPath.EndsWith(".wav", StringComparison.OrdinalIgnoreCase) && File.Exists(audioPath))
            {
                sound = WaveFile.Read(audioPath).WithLength(VideoSeconds);
            }

            string videoPath = Path.Combine(VideoFolder, item.Id + ".avi");
            AviWriter.Write(videoPath, VideoSize, VideoSize, FramesPerSecond, frames, sound);

            long length = new FileInfo(videoPath).Length;
            VideoDetails details = new VideoDetails();
            details.ItemId = item.Id;
            details.Name = item.Name;
            details.Onlinekey = item.Onlinekey;
            details.VideoPath = videoPath;
            // Example: 2,621,440 bytes gives "2.50M", and 5,000 bytes gives "5000B".
            details.VideoSize = length >= 1024 * 1024 ? (length / 1048576.0).ToString("0.00") + "M" : length + "B";
            details.VideoLength = VideoSeconds.ToString();
            // The old record is deleted first, so making the video again for an item leaves a
            // single details row.
            _createVideoDao.DeleteVideoDetails(item.Id);
            _createVideoDao.InserVideoDetails(details);
            return true;
        }

        /// <summary>
        /// 视频图片：设置的视频图片（序号10～15），没有时为主图，按序号排列
        /// </summary>
        private IList<Sp_pictures> GetVideoPictures(int itemId)
        {
            // A null list from the DAO is treated as empty, so an item without pictures ends up
            // with no frames.
            IList<Sp_pictures> all = _createVideoDao.GetSpPictrues(itemId) ?? new List<Sp_pictures>();
            // Only indexes 10 to 15 count as video pictures; if any exist, the main pictures are
            // ignored.
            List<Sp_pictures> videoPics = all.Where(p => p.Picindex >= 10 && p.Picindex <= 15).OrderBy(p => p.Picindex).ToList();
            if (videoPics.Count > 0)
            {
                return videoPics;
            }
            IList<Sp_pictures> mainPics = _createVideoDao.GetMainPicList(itemId) ?? new List<Sp_pictures>();
            return mainPics.OrderBy(p => p.Picindex).ToList();
        }

        /// <summary>
        /// 图片居中缩放到视频画面（白底）后的JPEG；图片取不到时为null
        /// </summary>
        private byte[] GetFrame(Sp_pictures pic)
        {
            string file = pic.Localpath;
            try
            {
                // A local file is preferred; only when it is missing is the URL downloaded into
                // the pic subfolder as "<item id>_<picture index>.jpg".
                if (string.IsNullOrEmpty(file) || !File.Exists(file))
                {
                    if (string.IsNullOrEmpty(pic.Url))
                    {
                        return null;
                    }
                    string picFolder = Path.Combine(VideoFolder, "pic");
                    Directory.CreateDirectory(picFolder);
                    file = Path.Combine(picFolder, pic.Itemid + "_" + pic.Picindex + ".jpg");
                    using (WebClient client = new WebClient())
                    {
                        client.DownloadFile(pic.Url, file);
                    }
                }
                using (Image image = Image.FromFile(file))
                using (Bitmap canvas = new Bitmap(VideoSize, VideoSize))
                using (Graphics g = Graphics.FromImage(canvas))
                using (MemoryStream ms = new MemoryStream())
                {
                    g.Clear(Color.White);
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    // Example: a 1600×1200 picture gives scale min(0.5, 0.667) = 0.5, so it is
                    // drawn at 800×600 at (0, 100), with white bands above and below.
                    double scale = Math.Min((double)VideoSize / image.Width, (double)VideoSize / image.Height);
                    int w = (int)(image.Width * scale);
                    int h = (int)(image.Height * scale);
                    g.DrawImage(image, (VideoSize - w) / 2, (VideoSize - h) / 2, w, h);
                    canvas.Save(ms, ImageFormat.Jpeg);
                    return ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                // Any failure here, whether in the download or the decoding, is logged and returns
                // null, so CreateVideo leaves this picture out.
                Log.WriteLog("取视频图片失败：" + (string.IsNullOrEmpty(pic.Url) ? file : pic.Url), ex);
                return null;
            }
        }
    }
}
