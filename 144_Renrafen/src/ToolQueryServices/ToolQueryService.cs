using System.Collections.Generic;
using System.Drawing;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Dao.ToolProduct;
using Dao.ToolSort;
using Profiles;
using ToolItems;

namespace ToolQueryServices
{
    /// <summary>
    /// 工具详情服务：工具信息、工具所属分类、用户对工具的提问
    /// </summary>
    internal class ToolQueryService : ToolQuerying.IToolQueryService, IServiceBase
    {
        private IToolSortDao toolSortDao;
        private IToolProductDao toolProductDao;

        public ToolQueryService(IToolSortDao sortDao, IToolProductDao productDao)
        {
            toolSortDao = sortDao;
            toolProductDao = productDao;
        }

        /// <summary>
        /// The tool with its picture and the pictures of the platforms it works with; null when the
        /// tool is not in the catalogue.
        /// </summary>
        public ToolItem GetToolByCode(string code)
        {
            Tool_productsInfo tool = toolSortDao.GetToolByCode(code);
            if (tool == null)
            {
                return null;
            }
            ToolItem item = new ToolItem();
            item.SetCode(tool.Code);
            item.Name = tool.Name;
            item.SetPic(ImageUtil.ConvertBytesToImg(tool.Pic));
            item.SetTool(tool);
            item.UseCount = tool.Usecount;

            IList<Image> sysPics = new List<Image>();
            IList<Tool_SysInfo> sysInfos = toolSortDao.GetToolSysInfo(tool.Code);
            if (sysInfos != null)
            {
                foreach (Tool_SysInfo sysInfo in sysInfos)
                {
                    sysPics.Add(ToolServer.GetSysImg(sysInfo.Sysid));
                }
            }
            item.SetSysPics(sysPics);
            return item;
        }

        public string GetToolSorts(string toolCode)
        {
            return toolProductDao.GetToolProductSorts(toolCode);
        }

        /// <summary>
        /// The questions asked about the tool, from the user service; an empty list when it does
        /// not answer. The record's remark is the question, its extra text the reply.
        /// </summary>
        public IList<ProfileRecord> GetProductAsks(string toolCode)
        {
            IList<ProfileRecord> records = new List<ProfileRecord>();
            GetProductAsksResponse response = UserService.GetProductAsks(CurrentLoginUser.Sequence, toolCode);
            if (response == null || response.IsError || response.ProductAsks == null)
            {
                return records;
            }
            foreach (ProductAsk ask in response.ProductAsks)
            {
                ProfileRecord record = new ProfileRecord();
                record.UserName = ask.UserName;
                record.Title = ask.Title;
                record.SetRemark(ask.Content);
                record.SetExtra(ask.ReContent);
                record.CrtDate = ask.CrtDate;
                records.Add(record);
            }
            return records;
        }
    }
}
