/*
 * Builds the lists of tools that a tool box screen shows, each as a ToolItem made from product
 * records read through the tool DAO. Every list keeps only records that exist, are published and
 * are not marked deleted (Del 1), and turns each record's picture bytes into an image. The
 * often-used list also writes to storage: it clears entries through the DAO first, then seeds or
 * tops up a fixed set of default tool codes before resolving them to products. The tool box list
 * moves a configured default tool to the front and adds extra entries from system configuration
 * rows. The URL getters fall back to fixed addresses when the DAO returns nothing.
 */
namespace ToolCatalogModule
{
    using Newtonsoft.Json;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Business.IService;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Holds three DAOs supplied by the constructor and no other state between calls, apart from
    /// what the DAOs persist.
    /// </summary>
    internal class ToolListService : Services.OftenTools.IToolListService, Renrafen.ToolBox.Common.IServiceBase
    {
        private Tools.IToolDao toolDao;

        private OftenToolContracts.IOftenToolDao oftenToolDao;

        private Dao.SysConfig.ISysConfigDao sysConfigDao;

        public ToolListService(Tools.IToolDao o, OftenToolContracts.IOftenToolDao aa, Dao.SysConfig.ISysConfigDao ab)
        {
            this.toolDao = null;
            this.oftenToolDao = null;
            this.sysConfigDao = null;
            this.toolDao = o;
            this.oftenToolDao = aa;
            this.sysConfigDao = ab;
        }

        /// <summary>
        /// Saves a new often-used record for the current login user before returning it. It is
        /// marked as set by the user and stamped with the local time. The caller still has to add
        /// the returned record to its in-memory list, because only storage is updated here.
        /// </summary>
        private Renrafen.ToolBox.DbEntity.Tool_Often AddNewOftenTool(string o, int aa)
        {
            Renrafen.ToolBox.DbEntity.Tool_Often ab = new Renrafen.ToolBox.DbEntity.Tool_Often();
            ab.Indexnum = aa;
            ab.Modifytime = new DateTime?(DateTime.Now);
            ab.Setbyuser = true;
            ab.Sszgusername = Renrafen.ToolBox.Common.CurrentLoginUser.UserName;
            ab.Toolcode = o;
            this.oftenToolDao.SaveOftenTools(ab);
            return ab;
        }

        /// <summary>
        /// Index is the record's 1-based position in the DAO result, not in the returned list.
        /// Skipped records therefore leave gaps; if the second record is unpublished, the returned
        /// items have indexes 1 and 3.
        /// </summary>
        public IList<ToolItems.ToolItem> GetOtherTools()
        {
            IList<ToolItems.ToolItem> list = new List<ToolItems.ToolItem>();
            IList<Renrafen.ToolBox.DbEntity.Tool_productsInfo> toolsNotOftenTool = this.toolDao.GetToolsNotOftenTool();
            if ((toolsNotOftenTool != null) && (toolsNotOftenTool.Count > 0))
            {
                Renrafen.ToolBox.DbEntity.Tool_productsInfo info = null;
                ToolItems.ToolItem item;
                int num = 0;
                while (num < toolsNotOftenTool.Count)
                {
                    info = toolsNotOftenTool[num];
                    if (((info != null) && info.Ispub) && (info.Del != 1))
                    {
                        item = new ToolItems.ToolItem();
                        item.Code = info.Code;
                        item.Name = info.Name;
                        item.Image = Renrafen.CommonUtil.ImageUtil.ConvertBytesToImg(info.Pic);
                        item.Index = num + 1;
                        item.ToolInfo = info;
                        item.UseCount = info.Usecount;
                        list.Add(item);
                    }
                    num++;
                }
            }
            return list;
        }

        /// <summary>
        /// Compares the code case-insensitively by upper-casing both sides. It returns false for a
        /// null or empty list, an empty code, or records with no code.
        /// </summary>
        private bool IsCodeOftenTool(string o, IList<Renrafen.ToolBox.DbEntity.Tool_Often> aa)
        {
            if (((aa != null) && (aa.Count > 0)) && !string.IsNullOrEmpty(o))
            {
                for (int i = 0; i < aa.Count; i++)
                {
                    if (!string.IsNullOrEmpty(aa[i].Toolcode) && (aa[i].Toolcode.ToUpper() == o.ToUpper()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The code is upper-cased before both the check and the save, so codes added here are
        /// stored in upper case. The new record goes at the end; with four records present, it gets
        /// Indexnum 5. The list must not be null, since its Count is read.
        /// </summary>
        private void FillOftenTool(IList<Renrafen.ToolBox.DbEntity.Tool_Often> o, string aa)
        {
            if (!string.IsNullOrEmpty(aa))
            {
                aa = aa.ToUpper();
                if (!this.IsCodeOftenTool(aa, o))
                {
                    Renrafen.ToolBox.DbEntity.Tool_Often item = this.AddNewOftenTool(aa, o.Count + 1);
                    o.Add(item);
                }
            }
        }

        /// <summary>
        /// The result is built in two passes. The first pass collects published tool box products
        /// and puts the configured default tool first. The second pass adds extra entries listed in
        /// system configuration next to the tools they refer to.
        /// </summary>
        public IList<ToolItems.ToolItem> GetToolBoxTools()
        {
            IList<ToolItems.ToolItem> list = new List<ToolItems.ToolItem>();
            // The configured default code is upper-cased once here and compared with each product
            // code upper-cased, so the match ignores case.
            string sysConfig = ConfigData.GetSysConfig("ToolBox", "Toolbox", "Toolbox.DefaultTool", "FuwuInfo").ToUpper();
            IList<Renrafen.ToolBox.DbEntity.Tool_productsInfo> toolBoxTools = this.toolDao.GetToolBoxTools();
            if ((toolBoxTools != null) && (toolBoxTools.Count > 0))
            {
                Renrafen.ToolBox.DbEntity.Tool_productsInfo info = null;
                ToolItems.ToolItem defaultItem = null;
                ToolItems.ToolItem item = null;
                int num = 0;
                while (num < toolBoxTools.Count)
                {
                    info = toolBoxTools[num];
                    if (((info != null) && info.Ispub) && (info.Del != 1))
                    {
                        item = new ToolItems.ToolItem();
                        item.Code = info.Code;
                        item.Name = info.Name;
                        item.Image = Renrafen.CommonUtil.ImageUtil.ConvertBytesToImg(info.Pic);
                        // As in the other lists, Index is the 1-based position in the DAO result,
                        // so it can differ from the item's place in this list.
                        item.Index = num + 1;
                        item.ToolInfo = info;
                        item.UseCount = info.Usecount;
                        if (info.Code.ToUpper() == sysConfig)
                        {
                            defaultItem = item;
                        }
                        else
                        {
                            list.Add(item);
                        }
                    }
                    num++;
                }
                if (defaultItem != null)
                {
                    list.Insert(0, defaultItem);
                }
            }
            // Each configuration row with a Status other than 1 names an existing tool code. It
            // produces an additional item that shares that tool's product and picture but takes
            // its display name from the row.
            DataTable sysConfigData = this.sysConfigDao.GetSysConfigData("Toolbox", "Toolbox.IndexShow");
            if ((sysConfigData != null) && (sysConfigData.Rows.Count > 0))
            {
                if (list == null)
                {
                    list = new List<ToolItems.ToolItem>();
                }
                int count = list.Count;
                DataRow row = null;
                Renrafen.ToolBox.DbEntity.Tool_productsInfo info2 = null;
                ToolItems.ToolItem extraItem = null;
                for (int i = 0; i < sysConfigData.Rows.Count; i++)
                {
                    row = sysConfigData.Rows[i];
                    if ((row != null) && (Renrafen.CommonUtil.DataConvert.ToInt(row["Status"]) != 1))
                    {
                        string str2 = Renrafen.CommonUtil.DataConvert.ToString(row["Code"]);
                        // The search runs over the list as it grows, so a code added by an earlier
                        // row is found again. The first item with that code is the one returned.
                        ToolItems.ToolItem x = this.GetToolItemByToolCode(list, str2);
                        if (x != null)
                        {
                            info2 = x.ToolInfo;
                            extraItem = new ToolItems.ToolItem();
                            extraItem.Code = str2;
                            extraItem.Name = Renrafen.CommonUtil.DataConvert.ToString(row["Name"]);
                            extraItem.Image = Renrafen.CommonUtil.ImageUtil.ConvertBytesToImg(info2.Pic);
                            extraItem.Index = x.Index;
                            extraItem.ToolInfo = info2;
                            extraItem.UseCount = info2.Usecount;
                            // The extra item is inserted at the list position equal to the found
                            // item's Index, or appended when that position is at or past the end.
                            // For example, a tool with Index 3 in a list of 5 gets its extra entry
                            // inserted at position 3, the fourth slot. This pushes later items
                            // back by one.
                            if (x.Index < list.Count)
                            {
                                list.Insert(x.Index, extraItem);
                            }
                            else
                            {
                                list.Add(extraItem);
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the first item whose code matches, or null when the code is empty or not found.
        /// The list must not be null.
        /// </summary>
        private ToolItems.ToolItem GetToolItemByToolCode(IList<ToolItems.ToolItem> o, string aa)
        {
            if (string.IsNullOrEmpty(aa))
            {
                return null;
            }
            // Only the searched code is upper-cased and trimmed. Item codes are compared ignoring
            // case, so a stored code in mixed case still matches.
            aa = aa.ToUpper().Trim();
            for (int i = 0; i < o.Count; i++)
            {
                if (string.Equals(o[i].Code, aa, StringComparison.OrdinalIgnoreCase))
                {
                    return o[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Same filtering and 1-based source indexing as GetOtherTools, over the products the DAO
        /// returns as not in the tool box.
        /// </summary>
        public IList<ToolItems.ToolItem> GetNotToolBoxTools()
        {
            IList<ToolItems.ToolItem> list = new List<ToolItems.ToolItem>();
            IList<Renrafen.ToolBox.DbEntity.Tool_productsInfo> notToolBoxTools = this.toolDao.GetNotToolBoxTools();
            if ((notToolBoxTools != null) && (notToolBoxTools.Count > 0))
            {
                Renrafen.ToolBox.DbEntity.Tool_productsInfo info = null;
                ToolItems.ToolItem item;
                int num = 0;
                while (num < notToolBoxTools.Count)
                {
                    info = notToolBoxTools[num];
                    if (((info != null) && info.Ispub) && (info.Del != 1))
                    {
                        item = new ToolItems.ToolItem();
                        item.Code = info.Code;
                        item.Name = info.Name;
                        item.Image = Renrafen.CommonUtil.ImageUtil.ConvertBytesToImg(info.Pic);
                        item.Index = num + 1;
                        item.ToolInfo = info;
                        item.UseCount = info.Usecount;
                        list.Add(item);
                    }
                    num++;
                }
            }
            return list;
        }

        /// <summary>
        /// Each call can write to storage. It first removes entries through
        /// DeleteOtherToolsFroomOften, then reads the remaining often-used records. Next it makes
        /// sure the six default codes are present before turning the records into items.
        /// </summary>
        public IList<ToolItems.ToolItem> GetOftenTools()
        {
            IList<ToolItems.ToolItem> list = new List<ToolItems.ToolItem>();
            this.toolDao.DeleteOtherToolsFroomOften();
            IList<Renrafen.ToolBox.DbEntity.Tool_Often> oftenTools = this.toolDao.GetOftenTools();
            // With no records at all, the six defaults are saved in a fixed order with Indexnum 1
            // to 6. These codes are stored exactly as written, while FillOftenTool stores
            // upper-cased codes.
            if ((oftenTools == null) || (oftenTools.Count <= 0))
            {
                if (oftenTools == null)
                {
                    oftenTools = new List<Renrafen.ToolBox.DbEntity.Tool_Often>();
                }
                Renrafen.ToolBox.DbEntity.Tool_Often item = this.AddNewOftenTool("FuwuInfo", 1);
                oftenTools.Add(item);
                item = this.AddNewOftenTool("ShiwogongLuExp", 2);
                oftenTools.Add(item);
                item = this.AddNewOftenTool("ToolsGoodsCreate", 3);
                oftenTools.Add(item);
                item = this.AddNewOftenTool("ShopCaijinage", 4);
                oftenTools.Add(item);
                item = this.AddNewOftenTool("KefubeifenbeiOper", 5);
                oftenTools.Add(item);
                item = this.AddNewOftenTool("PTWordExp", 6);
                oftenTools.Add(item);
            }
            else
            {
                // When records already exist, any missing default is appended after them with the
                // next Indexnum, in the order listed here. Codes already present, in any case, are
                // left as they are.
                this.FillOftenTool(oftenTools, "FuwuInfo");
                this.FillOftenTool(oftenTools, "ShiwogongLuExp");
                this.FillOftenTool(oftenTools, "ToolsGoodsCreate");
                this.FillOftenTool(oftenTools, "ShopCaijinage");
                this.FillOftenTool(oftenTools, "KefubeifenbeiOper");
                this.FillOftenTool(oftenTools, "PTWordExp");
            }
            Renrafen.ToolBox.DbEntity.Tool_productsInfo toolByCode = null;
            ToolItems.ToolItem toolItem = null;
            int num = 0;
            while (num < oftenTools.Count)
            {
                // Each often-used record is looked up by code one at a time. Records whose product
                // is missing, unpublished or deleted are dropped, though they stay in storage.
                toolByCode = this.toolDao.GetToolByCode(oftenTools[num].Toolcode);
                if (((toolByCode != null) && toolByCode.Ispub) && (toolByCode.Del != 1))
                {
                    toolItem = new ToolItems.ToolItem();
                    toolItem.Code = toolByCode.Code;
                    toolItem.Name = toolByCode.Name;
                    toolItem.Image = Renrafen.CommonUtil.ImageUtil.ConvertBytesToImg(toolByCode.Pic);
                    // Here Index comes from the stored Indexnum, not from list position. Unlike
                    // the other lists, these items are given no ToolInfo.
                    toolItem.Index = oftenTools[num].Indexnum;
                    toolItem.UseCount = toolByCode.Usecount;
                    list.Add(toolItem);
                }
                num++;
            }
            return list;
        }

        /// <summary>
        /// Keeps the DAO's order and copies each record's last-use time onto its item. Records are
        /// resolved to products by code, and Index is left unset.
        /// </summary>
        public IList<ToolItems.ToolItem> GetLastestUseTools()
        {
            IList<ToolItems.ToolItem> list = new List<ToolItems.ToolItem>();
            IList<Renrafen.ToolBox.DbEntity.Tool_latestUse> lastestUseTools = this.toolDao.GetLastestUseTools();
            if ((lastestUseTools != null) && (lastestUseTools.Count > 0))
            {
                Renrafen.ToolBox.DbEntity.Tool_productsInfo toolByCode = null;
                ToolItems.ToolItem item;
                int num = 0;
                while (num < lastestUseTools.Count)
                {
                    toolByCode = this.toolDao.GetToolByCode(lastestUseTools[num].Toolcode);
                    if (((toolByCode != null) && toolByCode.Ispub) && (toolByCode.Del != 1))
                    {
                        item = new ToolItems.ToolItem();
                        item.Code = toolByCode.Code;
                        item.Name = toolByCode.Name;
                        item.Image = Renrafen.CommonUtil.ImageUtil.ConvertBytesToImg(toolByCode.Pic);
                        item.LastUseTime = lastestUseTools[num].Latestusetime;
                        item.ToolInfo = toolByCode;
                        item.UseCount = toolByCode.Usecount;
                        list.Add(item);
                    }
                    num++;
                }
            }
            return list;
        }

        /// <summary>
        /// Falls back to the service host URL from DomainSetting when the DAO has no address. The
        /// current login user's sequence is then appended as the "sequence" parameter.
        /// </summary>
        public string GetFeedbackInfoUrl()
        {
            string str = this.toolDao.GetFeedbackInfoUrl();
            if (string.IsNullOrEmpty(str))
            {
                str = Renrafen.ToolBox.Business.IService.DomainSetting.ServiceHostUrl;
            }
            return Renrafen.CommonUtil.UrlUtil.AddParmToUrl(str, "sequence", Renrafen.ToolBox.Common.CurrentLoginUser.Sequence);
        }

        /// <summary>
        /// Unlike the other URL getters, this one returns the picture address without adding the
        /// user's sequence parameter.
        /// </summary>
        public string GetActivePicUrl()
        {
            string str = this.toolDao.GetActivePicUrl();
            if (string.IsNullOrEmpty(str))
            {
                str = "http://static.czb365.com/images/tdj/exttool/start.png";
            }
            return str;
        }

        /// <summary>
        /// Uses a fixed fallback address when the DAO returns null or empty, then appends the
        /// current user's sequence.
        /// </summary>
        public string GetActiveOrderUrl()
        {
            string str = this.toolDao.GetActiveOrderUrl();
            if (string.IsNullOrEmpty(str))
            {
                str = "http://fuwu.renrafen.cn/AmtertianDai";
            }
            return Renrafen.CommonUtil.UrlUtil.AddParmToUrl(str, "sequence", Renrafen.ToolBox.Common.CurrentLoginUser.Sequence);
        }

        /// <summary>
        /// Same pattern: a DAO value or a fixed fallback, with the current user's sequence appended
        /// as "sequence".
        /// </summary>
        public string GetGGUrl()
        {
            string str = this.toolDao.GetGGUrl();
            if (string.IsNullOrEmpty(str))
            {
                str = "http://sup.renrafen.cn/news?id=10406";
            }
            return Renrafen.CommonUtil.UrlUtil.AddParmToUrl(str, "sequence", Renrafen.ToolBox.Common.CurrentLoginUser.Sequence);
        }
    }
}
