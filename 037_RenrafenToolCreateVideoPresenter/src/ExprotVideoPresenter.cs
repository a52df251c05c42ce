/*
 * Runs the video export step: Start shows the export view and hands it this presenter so the view
 * can call back, with the message passed through. The injected video details presenter handles
 * going back a step. Restart goes to the shop-selection presenter, which is fetched from
 * ObjectGetter on each call. The operation service is resolved only when first read.
 */
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Presenter
{
    /// <summary>
    /// 视频导出控制层
    /// </summary>
    public class ExprotVideoPresenter : Renrafen.Tool.CreateVideo.IPresenter.IExprotVideoPresenter
    {
        private IExprotVideoView _exprotVideoView;
        private IExprotVideoService _exprotVideoService;
        private IVideoDetailsPresenter _videoDetailsPresenter;
        private Renrafen.Tool.ComModule.CommOperate.IService.IOperateService _operateService;

        public ExprotVideoPresenter(IExprotVideoView exprotVideoView, IExprotVideoService exprotVideoService, IVideoDetailsPresenter videoDetailsPresenter)
        {
            this._exprotVideoView = exprotVideoView;
            this._exprotVideoService = exprotVideoService;
            this._videoDetailsPresenter = videoDetailsPresenter;
        }
        /// <summary>
        /// The first read resolves the service and stamps it with the tool code from CommonData. A
        /// value assigned through the setter is kept as is, without that stamping.
        /// </summary>
        private Renrafen.Tool.ComModule.CommOperate.IService.IOperateService OperateService
        {
            get
            {
                if (_operateService == null)
                {
                    _operateService = ObjectGetter.GetService<Renrafen.Tool.ComModule.CommOperate.IService.IOperateService>();
                    _operateService.ToolCode = Renrafen.Tool.CreateVideo.Common.CommonData.ToolCode;
                }
                return _operateService;
            }
            set
            {
                _operateService = value;
            }
        }

        public void Start(string message)
        {
            this._exprotVideoView.ShowView(this, message);
        }

        public void OnRestart()
        {
            // A fresh lookup on every restart; nothing is cached here.
            IChooseSourcesShopPresenter chooseSourcesShopPresenter = ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>();
            chooseSourcesShopPresenter.ReStart();
        }
      



        public void OnBeforeStep()
        {
            // Passing null as the view entity still makes VideoDetailsPresenter.Start reload the
            // details list, call UpdateSpitem and record an operation step, just as on first
            // entry.
            this._videoDetailsPresenter.Start(null);
        }
    }
}
