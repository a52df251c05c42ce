/*
 * Presenter for the batch edit windows. ShowBatchEditView takes the items together with a batch
 * edit name. OnSaveChange writes back edited items, and OnSaveChangeSellPro writes back edited
 * sell properties. GetSpsellPropertyList reads one item's sell properties.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// BatchEditPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IBatchEditPresenter : IPresenterBase
    {
        void ShowBatchEditView(IList<Sp_item> SpitemList, string batchEditName);

        void OnSaveChange(IList<Sp_item> SpitemList);

        IList<Sp_sellProperty> GetSpsellPropertyList(int itemId);

        void OnSaveChangeSellPro(IList<Sp_sellProperty> Sp_sellProperty);

        /// <summary>
        /// Works on the same IList&lt;Sp_item&gt; shape that ShowBatchEditView and OnSaveChange
        /// take.
        /// </summary>
        void CheckIntegrity(IList<Sp_item> SpitemList);
    }
}
