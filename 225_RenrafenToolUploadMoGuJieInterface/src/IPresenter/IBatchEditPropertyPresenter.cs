using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// BatchEditPropertyPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IBatchEditPropertyPresenter : IPresenterBase
    {
        /// <summary>
        /// 批量修改商品属性
        /// </summary>
        /// <param name="SpitemList"></param>
        void BatchItem(IList<Sp_item> SpitemList);

        /// <summary>
        /// 查看一次有多少种规格
        /// </summary>
        void OnViewItemList(string sortName,IList<int> itemIdList);

        /// <summary>
        /// 选择输入的类目选定属性
        /// </summary>
        void OnSortSelectedChanged(int sortId);

        /// <summary>
        /// 编辑框选择事件,将控件移至最后
        /// </summary>
        void OnCmbSelectedChanged(ComboBox comboBox);

        /// <summary>
        /// checbox选择事件,将控件移至最后
        /// </summary>
        void OnChkHasChildPropertyCheckedChanged(DevExpress.XtraEditors.CheckEdit checkBox);

        /// <summary>
        /// checbox选择事件
        /// </summary>
        void OnChkNoChildPropertyCheckedChanged(DevExpress.XtraEditors.CheckEdit checkBox);

        /// <summary>
        /// 清楚属性选中状态
        /// </summary>
        void OnClearSelectCheckedChanged(DevExpress.XtraEditors.CheckEdit checkBox);

        /// <summary>
        /// 重置属性
        /// </summary>
        void OnResetChange(int sortId);

        /// <summary>
        /// 保存修改
        /// </summary>
        void OnSaveChange();

        /// <summary>
        /// 关闭窗口
        /// </summary>
        void OnCloseView();

        /// <summary>
        /// 初始化属性
        /// </summary>
        void InitProperty(int sortId);
    }
}
