/*
 * Runs the mobile description dialog and hands the actual generation to a progress presenter.
 * Start records the result presenter and shows the view with the item ids, row indexes and edit
 * types. OnNext passes those lists to the progress presenter together with this instance. The
 * progress presenter later uses this instance to embed its progress control through LoadProgress
 * and to close the dialog through CloseView. NeedOrderHighVer decides whether the feature needs a
 * higher edition.
 */
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static Renrafen.ToolBox.Tool.ToolServer;
using Autofac;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    internal class CreateMobileDescPresenter:CommonBasePresenter,ICreateMobileDescPresenter
    {
        private ICreateMobileDescView _showMobileDescView;

        private ITransDetailResultPresenter _transDetailResultPresenter;
        private IProgressBarWithCancelPresenter _progressBarWithCancelPresenter;
        public CreateMobileDescPresenter(ICreateMobileDescView showMobileDescView)
            : base()
        {
            _showMobileDescView = showMobileDescView;
            // The view reaches this presenter through this property, so the link is set as soon as
            // the pair is built.
            _showMobileDescView.CreateMobileDescPresenter = this;
        }

        public void Start(List<int> itemIdList,List<int> rowIndexList, IList<int> batchEditTypeList, TransDetailResultPresenter transDetailResultPresenter)
        {
            _transDetailResultPresenter = transDetailResultPresenter;
            _showMobileDescView.ShowView(itemIdList, rowIndexList, batchEditTypeList);
        }

        private IProgressBarWithCancelPresenter ProgressBarWithCancelPresenter
        {
            get
            {
                // Resolved only on first use, and ToolCode is copied at that moment, so a later
                // change to ToolCode is not passed on.
                if (_progressBarWithCancelPresenter == null)
                {
                    _progressBarWithCancelPresenter = ObjectGetter.GetPresenter<IProgressBarWithCancelPresenter>();
                    _progressBarWithCancelPresenter.ToolCode = ToolCode;
                }
                return _progressBarWithCancelPresenter;
            }
            set
            {
                _progressBarWithCancelPresenter = value;
            }
        }

        public void OnNext(List<int> itemIdList, List<int> rowIndexList,IList<int> batchEditTypeList)
        {
            this.ProgressBarWithCancelPresenter.Start(itemIdList, rowIndexList,batchEditTypeList, this);
        }

        public void LoadProgress(UserControl progressBarWithCancelView)
        {
            _showMobileDescView.InitialProgress(progressBarWithCancelView);
        }

        public void CloseView()
        {
            _showMobileDescView.CloseView();
        }

        public bool NeedOrderHighVer()
        {
            // Tool codes containing either marker skip the edition check and always get false.
            if (ToolCode.IndexOf("SNATCHJD") >= 0 || ToolCode.IndexOf("SNATCHOTHER") >= 0)
            {
                return false;
            }
            return RenrafenData.NeedOrderHighVer(ToolCode, "一键生成手机详情", 2, "专业版", true);
        }
    }
}
