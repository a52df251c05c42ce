using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.Weidian.IService
{
    /// <summary>
    /// 转换结果业务接口
    /// </summary>
    public interface IVDTransDetailResultService : IServiceBase
    {
        /// <summary>
        /// 获取转换后的宝贝列表
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 重复铺货检测：与店铺中名称或编码相同的宝贝
        /// </summary>
        IList<VDCheckItemResultViewEntity> OnCheckItemName(int shopId);
    }
}
