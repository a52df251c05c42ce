using Renrafen.CommonUtil;
using Renrafen.Data.DataUtility;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// 宝贝描述标签页Service接口
    /// </summary>
    public interface IDescService : ICommonServiceBase, IServiceBase
    {
        /// <summary>
        /// 删除描述里无用的图片
        /// </summary>
        /// <param name="desc">描述</param>
        /// <param name="removeCount">删除的图片数</param>
        /// <remarks>删除链接外的散图</remarks>
        void RemoveUselessPictures(ref string desc, ref int removeCount);

        /// <summary>
        /// 清除字符串中的A标签
        /// </summary>
        /// <param name="desc">要处理的字符串</param>
        void ClearATag(ref string desc);
    }
}
