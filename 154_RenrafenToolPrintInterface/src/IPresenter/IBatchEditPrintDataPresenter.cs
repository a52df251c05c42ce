/*
 * Declares the presenter behind the batch-edit views. It receives a waybill list and an edit-type
 * name, and supplies the template and sender lists the views offer as choices. It previews or
 * saves a CommBatchCondiEntity built from the view. It reaches stored data through the settable
 * DataOperatePresenter property.
 */
using System.Collections.Generic;
using Renrafen.Tool.Print.DbEntity;

namespace Renrafen.Tool.Print.IPresenter
{
    /// <summary>
    /// 运单批量修改Presenter（发货人、备注、模板和运单号）
    /// </summary>
    public interface IBatchEditPrintDataPresenter
    {
        IDataOperatePresenter DataOperatePresenter { get; set; }

        /// <summary>
        /// 显示批量修改界面，batchEditName为批量设置的类型
        /// </summary>
        void ShowBatchEditView(IList<Dy_order> dyOrderList, string batchEditName);

        IList<Dy_Template> GetAllDyTemplateList();

        IList<Dy_receiver> GetDyReceiverList();

        /// <summary>
        /// 预览
        /// </summary>
        void OnPreviewChange(CommBatchCondiEntity viewEntity);

        /// <summary>
        /// 保存变更
        /// </summary>
        void OnSaveChange(CommBatchCondiEntity viewEntity);
    }
}
