using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// The services that the toolbox hands to every tool. The toolbox fills them once at start
    /// (Initial, then Youp, Alibaba, UpgradeToolDb and QQ); tools only read them.
    /// </summary>
    public static class ToolServer
    {
        #region===字段===

        private static readonly object lockObj = new object();

        private static Dictionary<string, string> dicDbConnString = new Dictionary<string, string>();

        private static Dictionary<int, Image> dicSysImg = new Dictionary<int, Image>();

        private static Label invokeLabel;

        private static Icon toolBoxIcon;

        private static string mainCode = "TOOLBOX";

        #endregion

        #region===初始化===

        /// <summary>
        /// Called once by the toolbox on the UI thread, which also makes InvokeLabel belong to
        /// that thread. The argument order is the order of the toolbox start.
        /// </summary>
        public static void Initial(IBaseData baseData, IProductData productData, IShopData shopData, IConfigData configData,
            ISysData sysData, IAPITaobao taobao, IAPIPaipai paipai, IAPIAmazon amazon, IRenrafenData renrafenData,
            ICloudSnatch cloudSnatch, IAPIVDianItem vDianItem, IAPIQuaveZaItem quaveZaItem, IAPIHuiMaiItem huiMaiItem,
            IAPIMGJItem mgjItem, IAPISSFX ssfx, IAPIMGJXDItem mgjxdItem, IAPIFCCItem fccItem, IAPIPDDItem pddItem = null)
        {
            BaseData = baseData;
            ProductData = productData;
            ShopData = shopData;
            ConfigData = configData;
            SysData = sysData;
            Taobao = taobao;
            Paipai = paipai;
            Amazon = amazon;
            RenrafenData = renrafenData;
            CloudSnatch = cloudSnatch;
            VDianItem = vDianItem;
            QuaveZaItem = quaveZaItem;
            HuiMaiItem = huiMaiItem;
            MGJItem = mgjItem;
            SSFX = ssfx;
            MGJXDItem = mgjxdItem;
            FCCItem = fccItem;
            PDDItem = pddItem;

            Label label = new Label();
            // Reading Handle creates the window handle on this thread, so InvokeRequired is true
            // on every other thread.
            IntPtr handle = label.Handle;
            invokeLabel = label;
        }

        #endregion

        #region===服务===

        public static IBaseData BaseData { get; set; }

        public static IProductData ProductData { get; set; }

        public static IShopData ShopData { get; set; }

        public static IConfigData ConfigData { get; set; }

        public static ISysData SysData { get; set; }

        public static IRenrafenData RenrafenData { get; set; }

        public static ICloudSnatch CloudSnatch { get; set; }

        public static IUpgradeToolDb UpgradeToolDb { get; set; }

        public static IAPITaobao Taobao { get; set; }

        public static IAPIPaipai Paipai { get; set; }

        public static IAPIAmazon Amazon { get; set; }

        public static IAPIAlibaba Alibaba { get; set; }

        public static IAPIQQ QQ { get; set; }

        public static IAPIYupoo Youp { get; set; }

        public static IAPISSFX SSFX { get; set; }

        public static IAPIVDianItem VDianItem { get; set; }

        public static IAPIQuaveZaItem QuaveZaItem { get; set; }

        public static IAPIHuiMaiItem HuiMaiItem { get; set; }

        public static IAPIMGJItem MGJItem { get; set; }

        public static IAPIMGJXDItem MGJXDItem { get; set; }

        public static IAPIFCCItem FCCItem { get; set; }

        public static IAPIPDDItem PDDItem { get; set; }

        #endregion

        #region===界面===

        /// <summary>
        /// A control of the UI thread: work on other threads checks InvokeRequired and calls
        /// Invoke on it to change forms. Null until Initial has run.
        /// </summary>
        public static Label InvokeLabel
        {
            get
            {
                return invokeLabel;
            }
        }

        /// <summary>
        /// The toolbox icon that every tool form shows. The art is missing: a blank 16x16 icon.
        /// </summary>
        public static Icon ToolBoxIcon
        {
            get
            {
                if (toolBoxIcon == null)
                {
                    toolBoxIcon = CreateBlankIcon(16);
                }
                return toolBoxIcon;
            }
            set
            {
                toolBoxIcon = value;
            }
        }

        /// <summary>
        /// The logo of a shop platform (sysId of Sys_sysInfo). The art is missing: a blank 16x16
        /// picture, one per platform.
        /// </summary>
        public static Image GetSysImg(int sysId)
        {
            lock (lockObj)
            {
                Image img;
                if (!dicSysImg.TryGetValue(sysId, out img))
                {
                    img = new Bitmap(16, 16);
                    dicSysImg[sysId] = img;
                }
                return img;
            }
        }

        #endregion

        #region===数据库===

        /// <summary>
        /// The database of a tool: the connection string the tool set with SetDdConnString, or
        /// else its own SQLite file &lt;program folder&gt;/DB/&lt;toolCode&gt;.db (the DB folder is made
        /// when missing).
        /// </summary>
        public static string GetDbConnString(string toolCode)
        {
            string code = (toolCode == null ? string.Empty : toolCode.Trim());
            lock (lockObj)
            {
                string connString;
                if (dicDbConnString.TryGetValue(code, out connString) && !string.IsNullOrEmpty(connString))
                {
                    return connString;
                }
            }
            string dbDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB");
            if (!Directory.Exists(dbDir))
            {
                Directory.CreateDirectory(dbDir);
            }
            return Path.Combine(dbDir, code + ".db");
        }

        /// <summary>
        /// Sets the connection string that GetDbConnString gives for the tool; a later call for
        /// the same code replaces it.
        /// </summary>
        public static void SetDdConnString(string toolCode, string connString)
        {
            string code = (toolCode == null ? string.Empty : toolCode.Trim());
            lock (lockObj)
            {
                dicDbConnString[code] = connString;
            }
        }

        #endregion

        #region===其它===

        /// <summary>
        /// Code of the program the tools run in: "TOOLBOX" in the toolbox; a program that hosts a
        /// tool by itself sets its own.
        /// </summary>
        public static string MainCode
        {
            get
            {
                return mainCode;
            }
            set
            {
                mainCode = value;
            }
        }

        /// <summary>
        /// The date that stands for "never" in the settings.
        /// </summary>
        public static string DefaultValueDate
        {
            get
            {
                return "1900-01-01 00:00:00";
            }
        }

        /// <summary>
        /// A fully transparent icon of size x size pixels, built as a one-image .ico file.
        /// </summary>
        private static Icon CreateBlankIcon(int size)
        {
            int maskRowBytes = ((size + 31) / 32) * 4;
            int imageBytes = 40 + size * size * 4 + maskRowBytes * size;
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                // ICONDIR and its one ICONDIRENTRY
                writer.Write((short)0);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write((byte)size);
                writer.Write((byte)size);
                writer.Write((byte)0);
                writer.Write((byte)0);
                writer.Write((short)1);
                writer.Write((short)32);
                writer.Write(imageBytes);
                writer.Write(6 + 16);
                // BITMAPINFOHEADER: the height counts the colour rows and the mask rows
                writer.Write(40);
                writer.Write(size);
                writer.Write(size * 2);
                writer.Write((short)1);
                writer.Write((short)32);
                writer.Write(0);
                writer.Write(size * size * 4 + maskRowBytes * size);
                writer.Write(0);
                writer.Write(0);
                writer.Write(0);
                writer.Write(0);
                // transparent colour rows, then a mask that marks every pixel transparent
                writer.Write(new byte[size * size * 4]);
                byte[] mask = new byte[maskRowBytes * size];
                for (int i = 0; i < mask.Length; i++)
                {
                    mask[i] = 0xFF;
                }
                writer.Write(mask);
                writer.Flush();
                ms.Position = 0;
                return new Icon(ms);
            }
        }

        #endregion

        #region 类目转换的简写（不带商品名称）

        /// <summary>
        /// 把本系统类目转换成另一系统的类目（不按商品名称匹配）
        /// </summary>
        public static IList<Renrafen.ToolBox.DbEntity.Sys_sysSort> ConvertSortToOtherSys(this IProductData productData, int curSortId, int otherSysId)
        {
            return productData.ConvertSortToOtherSys(curSortId, otherSysId, string.Empty);
        }

        /// <summary>
        /// 尝试把本系统类目转换成另一系统的类目（不按商品名称匹配），defaultSortId 为默认选中的类目
        /// </summary>
        public static IList<Renrafen.ToolBox.DbEntity.Sys_sysSort> TryConvertSortToOtherSys(this IProductData productData, int curSortId, int otherSysId, ref int defaultSortId)
        {
            return productData.TryConvertSortToOtherSys(curSortId, otherSysId, string.Empty, out defaultSortId);
        }
        #endregion
    }
}
