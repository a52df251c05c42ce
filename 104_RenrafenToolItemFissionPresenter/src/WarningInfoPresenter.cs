/*
 * Presenter for a warning screen: it shows its view and, when the view moves on, starts the
 * speed-upload presenter. The constructor gives both services the common tool code and registers
 * itself as the view's presenter, so the view can call back into it.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ItemFission.Common;
using Renrafen.Tool.ItemFission.DbEntity;
using Renrafen.Tool.ItemFission.IPresenter;
using Renrafen.Tool.ItemFission.IService;
using Renrafen.Tool.ItemFission.IView;
using Renrafen.Tool.ItemFission.ViewEntity;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;



namespace Renrafen.Tool.ItemFission.Presenter
{
    /// <summary>
    /// 预警信息
    /// </summary>
    public class WarningInfoPresenter : IWarningInfoPresenter, IPresenterBase
    {
        public WarningInfoPresenter(ISpItemService spItemService, IOperateService operateService, IWarningInfoView infoView)
        {
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
            _infoView = infoView;
            // Without this link the view has no presenter to call OnNext on.
            _infoView.Presenter = this;
        }

        ISpItemService _spItemService;
        IOperateService _operateService;
        IWarningInfoView _infoView;

        public void Start()
        {
            _infoView.ShowView();
        }

        public void OnNext()
        {
            // The next presenter is looked up when OnNext runs, not passed in through the
            // constructor.
            var s = ObjectGetter.GetPresenter<ISpeedUploadPresenter>();
            s.Start();
        }
    }
}
