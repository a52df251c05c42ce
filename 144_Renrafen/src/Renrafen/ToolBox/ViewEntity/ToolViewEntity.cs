/*
 * Collects what is needed to show one tool: its code and name, the Tool_productsInfo record, an
 * ordering index, images, a use count and the last use time. Every property is a bare get/set over
 * its own field, so nothing is validated or derived. IndexNum, UseNum and LatestUseTime start at
 * 0, 0 and DateTime.MinValue until set.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 工具的展示实体
    /// </summary>
    class ToolViewEntity : ViewEntityBase
    {
        private string _Code;
        /// <summary>
        /// 工具编码
        /// </summary>
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        private string _Name;
        /// <summary>
        /// 工具名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Kept as a reference beside Code and Name; nothing here keeps those two in step with the
        /// record.
        /// </summary>
        private Tool_productsInfo _ToolInfo;
        /// <summary>
        /// 工具基本信息
        /// </summary>
        public Tool_productsInfo ToolInfo
        {
            get { return _ToolInfo; }
            set { _ToolInfo = value; }
        }

        private int _IndexNum;
        /// <summary>
        /// 顺序标记
        /// </summary>
        public int IndexNum
        {
            get { return _IndexNum; }
            set { _IndexNum = value; }
        }

        private Image _Img;
        /// <summary>
        /// 工具图标
        /// </summary>
        public Image Img
        {
            get { return _Img; }
            set { _Img = value; }
        }

        /// <summary>
        /// The setter stores the list reference itself, so later changes the caller makes to that
        /// list show through this property, and the entity never disposes the images.
        /// </summary>
        private IList<Image> _SysImgs;
        /// <summary>
        /// 系统级图标图片列表
        /// </summary>
        public IList<Image> SysImgs
        {
            get { return _SysImgs; }
            set { _SysImgs = value; }
        }

        private int _UseNum;
        /// <summary>
        /// 使用次数
        /// </summary>
        public int UseNum
        {
            get { return _UseNum; }
            set { _UseNum = value; }
        }

        private IList<Image> _InfoImgs;
        /// <summary>
        /// 工具关联图片列表
        /// </summary>
        public IList<Image> InfoImgs
        {
            get { return _InfoImgs; }
            set { _InfoImgs = value; }
        }

        /// <summary>
        /// Left unset, this stays DateTime.MinValue, which sorts before any real use time.
        /// </summary>
        private DateTime _LatestUseTime;
        /// <summary>
        /// 最近使用时间
        /// </summary>
        public DateTime LatestUseTime
        {
            get { return _LatestUseTime; }
            set { _LatestUseTime = value; }
        }
    }
}
