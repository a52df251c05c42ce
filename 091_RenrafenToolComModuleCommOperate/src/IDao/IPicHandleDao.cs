using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// 图片处理Dao接口：商品描述的读取与更新
    /// </summary>
    public interface IPicHandleDao : ICommonDaoBase
    {
        /// <summary>
        /// 取得商品的描述
        /// </summary>
        IList<Sp_itemContent> GetSpitemContent(int itemId);

        /// <summary>
        /// 更新商品描述
        /// </summary>
        void UpdateSpitemContent(IList<Sp_itemContent> spitemContentList);
    }
}
