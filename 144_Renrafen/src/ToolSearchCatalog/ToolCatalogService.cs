/*
 * Builds the data behind a tool catalog search: choice lists of tool categories and systems, each
 * headed by an "all" entry, and lists of tool items fetched through the one DAO given to the
 * constructor. FindTool and FindToolNoPage choose between an unfiltered and a filtered query. Each
 * query first asks the DAO for a match count, lowers the requested count to the total, then
 * fetches rows. ToToolItems turns each row into a ToolItem with a picture, flag icons and system
 * icons. Along the way it may save a default picture through the DAO and looks up each tool's
 * current version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using ToolItems;
using ToolFilters;
using ToolSearch;
using Dao.ToolSort;
namespace ToolSearchCatalog
{
    internal class ToolCatalogService : IToolSearchService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IToolSortDao toolSortDao;
        /// <param name="dao">依赖的服务实例
        /// 
        /// </param>
        public ToolCatalogService(IToolSortDao dao)
        {
            toolSortDao = null;
            toolSortDao = dao;
        }

        /// <summary>
        /// The "all" entry has an empty code and is both returned through allItem and placed first
        /// in the list, so callers can recognise it by reference. A null DAO result yields a list
        /// holding only that entry.
        /// </summary>
        public IList<Bean> GetToolSortList(out Bean allItem)
        {
            allItem = new Bean(Resources2.StringTable.GetText2(33994), "");
            IList<Bean> items = new List<Bean>();
            items.Add(allItem);
            IList<Tool_sort> sorts = toolSortDao.GetToolSortList();
            if (sorts == null)
            {
                return items;
            }
            for (int i = 0; i < sorts.Count; i++)
            {
                items.Add(new Bean(sorts[i].Name, sorts[i].Code));
            }
            return items;
        }

        /// <summary>
        /// Two fixed entries lead the list: "all" with an empty code, then one built from
        /// string-table texts. Systems whose ids are not in the excluded set follow, each using its
        /// id as the code.
        /// </summary>
        public IList<Bean> GetToolSysList(out Bean allItem)
        {
            allItem = new Bean(Resources2.StringTable.GetText2(33994), "");
            IList<Bean> items = new List<Bean>();
            items.Add(allItem);
            items.Add(new Bean(Resources2.StringTable.GetText2(34002), Resources2.StringTable.GetText2(34010)));
            IList<Sys_sysInfo> systems = toolSortDao.GetSysList();
            if (systems == null)
            {
                return items;
            }
            for (int i = 0; i < systems.Count; i++)
            {
                // Excluded ids are skipped before the size check, so they never use up a slot.
                if (systems[i].Id == 2 || systems[i].Id == 3 ||
                    systems[i].Id == 4 || systems[i].Id == 6 ||
                    systems[i].Id == 8 || systems[i].Id == 11 ||
                    systems[i].Id == 17 || systems[i].Id == 23 ||
                    systems[i].Id == 24 || systems[i].Id == 25)
                {
                    continue;
                }

                // The check runs before adding, so the list tops out at 19 entries. With the 2
                // fixed entries, 17 systems can be added; the next one sees Count 19 and stops the
                // loop.
                if (items.Count > 18)
                {
                    break;
                }

                items.Add(new Bean(systems[i].Name, systems[i].Id.ToString()));
            }
            return items;
        }

        /// <summary>
        /// A null or empty filter list means no restriction, so the whole catalog is queried. total
        /// receives the DAO's match count either way.
        /// </summary>
        public IList<ToolItem> FindTool(IList<ToolFilter> filters, ToolSortTypeEnum sortType, int count, out int total)
        {
            if (filters == null || filters.Count <= 0)
            {
                return FindAllTools(sortType, count, out total);
            }
            return FindToolsByFilters(filters, sortType, count, out total);            
        }

        public IList<ToolItem> FindToolNoPage(IList<ToolFilter> filters, ToolSortTypeEnum sortType)
        {
            // The total is only needed to satisfy the out parameter and is discarded. The count of
            // -1 is passed on to the DAO unless total is below -1.
            int total = 0;
            if (filters == null || filters.Count <= 0)
            {
                return FindAllTools(sortType, -1, out total);
            }
            return FindToolsByFilters(filters, sortType, -1, out total);
        }

        private IList<ToolItem> FindToolsByFilters(IList<ToolFilter> filters, ToolSortTypeEnum sortType, int count, out int total)
        {
            total = 0;
            string keys = null;
            int sysType = 0;
            string toolSort = null;
            // If several filters share a condition type, the last one wins. Other types are
            // ignored, and unset conditions stay null or 0.
            for (int i = 0; i < filters.Count; i++)
            {
                if (filters[i].GetConditionType() == ConditionTypeEnum.Keys)
                {
                    keys = filters[i].GetValue();
                }
                else if (filters[i].GetConditionType() == ConditionTypeEnum.SysType)
                {
                    sysType = DataConvert.ToInt(filters[i].GetValue());
                }
                else if (filters[i].GetConditionType() == ConditionTypeEnum.ToolSort)
                {
                    toolSort = filters[i].GetValue();
                }
            }
            // found decides the early empty return, while the out value total caps count. For
            // example, a request for 20 with a total of 7 fetches 7 rows.
            int found = toolSortDao.FindToolCount(keys, sysType, toolSort, out total);
            if (found <= 0)
            {
                return new List<ToolItem>();
            }
            if (count > total)
            {
                count = total;
            }
            // The sort type reaches the DAO as its integer value.
            IList<Tool_productsInfo> tools = toolSortDao.FindTool(keys, sysType, toolSort, count, (int)sortType);
            return ToToolItems(tools);
        }

        private IList<ToolItem> FindAllTools(Renrafen.ToolBox.ViewEntity.ToolSortTypeEnum sortType, int count, out int total)
        {
            int found = toolSortDao.FindAllToolCount(out total);
            if (found <= 0)
            {
                return new List<ToolItem>();
            }
            if (count > total)
            {
                count = total;
            }
            IList<Tool_productsInfo> tools = toolSortDao.FindAllTool(count, (int)sortType);
            return ToToolItems(tools);
        }

        /// <summary>
        /// tools must not be null. An empty list returns before any image is loaded. Otherwise the
        /// three flag images are loaded once and shared by every item.
        /// </summary>
        private IList<ToolItem> ToToolItems(IList<Tool_productsInfo> tools)
        {
            IList<ToolItem> items = new List<ToolItem>();
            if (tools.Count <= 0)
            {
                return items;
            }
            Image recommendImage = Renrafen.ToolBox.Business.Properties.Resources.GetRecommendImage();
            Image newImage = Renrafen.ToolBox.Business.Properties.Resources.GetNewImage();
            Image updateImage = Renrafen.ToolBox.Business.Properties.Resources.GetUpdateImage();
            ToolItem item = null;
            for (int i = 0; i < tools.Count; i++)
            {
                item = new ToolItem();
                item.SetCode(tools[i].Code);
                item.Name = tools[i].Name;
                // A null picture gets a default image, which is stored on the row and saved
                // through the DAO before conversion. An empty non-null array is converted as it
                // is, because EnsureDefaultPic returns when Pic is not null.
                if (tools[i].Pic == null || tools[i].Pic.Length <= 0)
                {
                    EnsureDefaultPic(tools[i]);
                }
                item.SetPic(ImageUtil.ConvertBytesToImg(tools[i].Pic));
                item.SetFlags(GetFlagImages(tools[i], recommendImage, newImage, updateImage));
                // Each tool costs one DAO call for its system icons, plus one version lookup in
                // GetFlagImages.
                item.SetSysPics(GetSysImages(item.GetCode()));
                item.SetTool(tools[i]);
                items.Add(item);
            }
            return items;
        }

        private void EnsureDefaultPic(Tool_productsInfo tool)
        {
            if ((tool == null) || (tool.Pic != null))
            {
                return;
            }
            tool.Pic = ImageUtil.ConvertImgToBytes(Renrafen.ToolBox.Business.Properties.Resources.GetDefaultToolImage());
            // Writing the row back persists the default picture, so it is not only shown in the
            // list.
            toolSortDao.UpdateTool(tool);
        }

        private IList<Image> GetFlagImages(Tool_productsInfo tool, Image recommendImage, Image newImage, Image updateImage)
        {
            IList<Image> flags = new List<Image>();
            if (tool.Isrecommend)
            {
                flags.Add(recommendImage);
            }
            // Tools published within one calendar month before the current local time get the new
            // flag.
            if (tool.Pubtime >= DateTime.Now.AddMonths(-1))
            {
                flags.Add(newImage);
            }
            if (HasNewVersion(tool.Code, tool.Newver))
            {
                flags.Add(updateImage);
            }
            return flags;
        }

        /// <summary>
        /// The same string-table text is removed from both versions, and the rest is parsed as an
        /// integer. The result is a numeric comparison: "12" against "9" gives 12 &gt; 9, so true.
        /// A missing new version, or no stored current version, gives false.
        /// </summary>
        private bool HasNewVersion(string code, string newVersion)
        {
            if (string.IsNullOrEmpty(newVersion))
            {
                return false;
            }
            newVersion = newVersion.Replace(Resources2.StringTable.GetText2(34018), "");
            int newNumber = DataConvert.ToInt(newVersion);
            Tool_version version = toolSortDao.GetToolVer(code);
            if (version == null || string.IsNullOrEmpty(version.Curver))
            {
                return false;
            }
            string current = version.Curver.Replace(Resources2.StringTable.GetText2(34018), "");
            int currentNumber = DataConvert.ToInt(current);
            if (newNumber > currentNumber)
            {
                return true;
            }
            return false;
        }

        private IList<Image> GetSysImages(string code)
        {
            IList<Image> images = new List<Image>();
            IList<Tool_SysInfo> systems = toolSortDao.GetToolSysInfo(code);
            for (int i = 0; i < systems.Count; i++)
            {
                // This is the same excluded id set as in GetToolSysList, so both lists leave out
                // the same systems.
                if (systems[i].Sysid == 2 || systems[i].Sysid == 3 ||
                    systems[i].Sysid == 4 || systems[i].Sysid == 6 ||
                    systems[i].Sysid == 8 ||
                    systems[i].Sysid == 11  || systems[i].Sysid == 17 || 
                    systems[i].Sysid == 23 || systems[i].Sysid == 24 || systems[i].Sysid == 25)
                {
                    continue;
                }

                // Checking before adding caps the list at six icons; excluded ids do not count
                // toward that limit.
                if (images.Count >= 6)
                {
                    break;
                }
                images.Add(Renrafen.ToolBox.Tool.ToolServer.GetSysImg(systems[i].Sysid));
            }
            return images;
        }
    }
}
