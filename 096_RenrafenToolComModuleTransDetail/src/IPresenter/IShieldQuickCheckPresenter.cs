/*
 * Declares the internal presenter contract for shield-word and shield-picture checks on items. It
 * can start a check, fetch results as ShieldCheckEntity values, save word replacements for normal
 * and wireless content, and batch-delete pictures or whole items.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    internal interface IShieldQuickCheckPresenter : ICommonPresenterBase, IPresenterBase
    {
        /// <summary>
        /// 启动图片屏蔽处理
        /// </summary>
        /// <param name="itemIdList"></param>
        void StartPicShieldByItemId(IList<int> itemIdList);
        /// <summary>
        /// 保存屏蔽词修改内容
        /// </summary>
        /// <param name="shieldCheckEty"></param>
        /// <param name="dicContModifyRes">key 原词,val 修改为词</param>
        bool SaveShieldResBySCE(ShieldCheckEntity shieldCheckEty, Dictionary<string, string> dicContModifyRes, Dictionary<string, string> dicWirelessContModifyRes);
        /// <summary>
        /// 批量删除某些宝贝图片
        /// </summary>
        /// <param name="itemIdLst"></param>
        void BatchDelItemShieldPicById(IList<int> itemIdLst);
        /// <summary>
        /// Unlike BatchDelItemShieldPicById, this one takes the same id list but names whole items
        /// rather than their pictures.
        /// </summary>
        void BatchDelItemById(IList<int> itemIdLst);
        /// <summary>
        /// Returns the check entities directly, whereas StartPicShieldByItemId returns nothing.
        /// </summary>
        IList<ShieldCheckEntity> GetPicShieldByItemId(IList<int> itemIdList);
    }
}
