using System;
using System.Collections.Generic;
using System.Drawing;
using Renrafen.ToolBox.DbEntity;

namespace ToolItems
{
    /// <summary>
    /// A tool as the tool lists, the start page and the find-tool page show it: its code, name and
    /// picture, its product record, its place in the often-used list, how often it was used, and
    /// the flag and platform pictures drawn beside it.
    /// </summary>
    internal class ToolItem
    {
        private IList<Image> flags = new List<Image>();
        private IList<Image> sysPics = new List<Image>();
        private int shopId;

        /// <summary>
        /// 工具编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 工具名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 工具图片
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// 在列表中的位置（从1开始）
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 工具的产品信息
        /// </summary>
        public Tool_productsInfo ToolInfo { get; set; }

        /// <summary>
        /// 使用次数
        /// </summary>
        public int UseCount { get; set; }

        /// <summary>
        /// 最近使用时间
        /// </summary>
        public DateTime LastUseTime { get; set; }

        /// <summary>
        /// The id of the tool's product record; 0 while no record is set.
        /// </summary>
        public int Id
        {
            get { return ToolInfo == null ? 0 : ToolInfo.Id; }
        }

        public string GetCode()
        {
            return Code;
        }

        public void SetCode(string code)
        {
            Code = code;
        }

        public string GetToolCode()
        {
            return Code;
        }

        public string GetKey()
        {
            return Code;
        }

        public string GetId()
        {
            return Code;
        }

        public string ToolID()
        {
            return Code;
        }

        public Tool_productsInfo GetInfo()
        {
            return ToolInfo;
        }

        public void SetTool(Tool_productsInfo tool)
        {
            ToolInfo = tool;
        }

        public void SetPic(Image pic)
        {
            Image = pic;
        }

        public Image GetIcon()
        {
            return Image;
        }

        public Image GetLogo()
        {
            return Image;
        }

        public Image Description()
        {
            return Image;
        }

        public int GetIndexNum()
        {
            return Index;
        }

        public int GetToolIsHide()
        {
            return Index;
        }

        public int Num()
        {
            return UseCount;
        }

        /// <summary>
        /// The flag pictures (recommended, new, new version) of the tool.
        /// </summary>
        public void SetFlags(IList<Image> images)
        {
            flags = images ?? new List<Image>();
        }

        public IList<Image> GetAuthors()
        {
            return flags;
        }

        /// <summary>
        /// The pictures of the platforms the tool works with.
        /// </summary>
        public void SetSysPics(IList<Image> images)
        {
            sysPics = images ?? new List<Image>();
        }

        public IList<Image> GetPlatforms()
        {
            return sysPics;
        }

        /// <summary>
        /// The shop the tool was chosen for.
        /// </summary>
        public void SetShopId(int id)
        {
            shopId = id;
        }

        public int GetShopId()
        {
            return shopId;
        }
    }
}
