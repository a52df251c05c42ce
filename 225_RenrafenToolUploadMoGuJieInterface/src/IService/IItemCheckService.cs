using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.IService
{
    /// <summary>
    /// 检测进度变化
    /// </summary>
    public delegate void ItemCheckProgressChanged(int curValue, string progressInfo);

    /// <summary>
    /// 检测结束，带回检测的商品编号
    /// </summary>
    public delegate void ItemCheckFinished(IList<int> itemIdList);

    /// <summary>
    /// ItemCheckService 的接口（成员取自实现类）
    /// </summary>
    public interface IItemCheckService : IServiceBase
    {
        /// <summary>
        /// 当前店铺下的商品itemid集合
        /// </summary>
        /// <param name="idList">商品id列表</param>
        void CheckItemAndSaveMsg(IList<int> idList);

        /// <summary>
        /// Both events are raised on the UI thread through ToolServer.InvokeLabel.
        /// </summary>
        event ItemCheckProgressChanged ProgressChanged;

        event ItemCheckFinished CheckFinished;

        /// <summary>
        /// 商品列表查询实体
        /// </summary>
        /// <returns></returns>
        IList<Sp_item> GetSpItemLst();

        void StopCheck();
    }
}
