using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IService
{
    /// <summary>
    /// Blocked word check service; results are saved for both the normal description and the mobile
    /// description.
    /// </summary>
    internal interface IShieldQuickCheckService : ICommonServiceBase
    {
        /// <summary>
        /// 根据商品Id列表获取其对应的检测对象列表
        /// </summary>
        /// <param name="itemIdLst">商品Id列表</param>
        /// <returns></returns>
        IList<ShieldCheckEntity> GetShieldChkEntityByItemIdLst(IList<int> itemIdLst);

        /// <summary>
        /// 修改描述和命中状态
        /// </summary>
        /// <param name="shieldCheckEty"></param>
        /// <param name="dicContModifyRes"></param>
        /// <param name="dicWirelessContModifyRes"></param>
        bool SaveShieldCheckRes(ShieldCheckEntity shieldCheckEty, Dictionary<string, string> dicContModifyRes, Dictionary<string, string> dicWirelessContModifyRes);

        /// <summary>
        /// 清空批量选择的未通过屏蔽词检测的商品屏蔽词检测状态
        /// </summary>
        /// <param name="itemIdLst"></param>
        void BatchClearItemShieldById(IList<int> itemIdLst);

        /// <summary>
        /// 删除批量选择的未通过屏蔽词检测的商品
        /// </summary>
        /// <param name="itemIdLst"></param>
        void BatchDelShieldItemById(IList<int> itemIdLst);
    }
}
