/*
 * Handles the tool's lifecycle hooks. Opening starts the item-choice presenter, and initializing
 * asks for a base transaction data refresh and sets up ToolInfo and CommonData. Closing asks for
 * confirmation and then stops the view on display.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.Tool.Training.IPresenter;
using Renrafen.Tool.Training.Common;
using Renrafen.Tool.Training.IView;
using Renrafen.Tool.ComModule.CommOperate.IView;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;

namespace Renrafen.Tool.Training.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        public ToolPresenter()
        { }

        public void OnCloseTool(bool beforeAppExit, out bool cancelClose,ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl userCtrlView =toolView.GetCurrentDisplayView();
            // With no view on display there is nothing to stop, so the tool closes without a
            // prompt.
            if (userCtrlView == null)
            {
                return;
            }

            string content = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            DialogResult result;
            // When the whole application is exiting, the prompt is skipped. Otherwise any answer
            // but OK sets cancelClose, so the tool stays open.
            if (!beforeAppExit)
            {
                result = XtraMessageBox.Show(content, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            // If the view matches one of these three interfaces, its presenter's OnStop is called;
            // only the first match counts.
            if (userCtrlView is ISetTransSortView)
            {
                ISetTransSortView view = userCtrlView as ISetTransSortView;
                view.Presenter.OnStop();
            }
            else if (userCtrlView is ITransDetailView)
            {
                ITransDetailView view = userCtrlView as ITransDetailView;
                view.Presenter.OnStop();
            }
            else if (userCtrlView is IExportProgressView)
            {
                IExportProgressView view = userCtrlView as IExportProgressView;
                view.Presenter.OnStop();
            }

            IStop stopView = null;
            // Separately from the check above, a view that also implements IStop is stopped
            // directly.
            if (userCtrlView is IStop)
            {
                stopView = userCtrlView as IStop;
            }

            if (stopView != null)
            {
                stopView.Stop();
            }
        }

        public void OnOpenTool()
        {
            IChooseItemPresenter presenter =   ObjectGetter.GetPresenter<IChooseItemPresenter>();
            presenter.Start();
        }

        public void OnInitialTool(out IList<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            needUpdateBaseDataTypeList = new List<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum>(); //如需要更新基础数据则生成

            needUpdateBaseDataTypeList = new List<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum>();//如果该工具不需要更新基础数据，请设置相应参数
            // The caller reads this list to learn which base data to refresh; here it is only
            // BaseTrans.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.BaseTrans); //更新流水基数据


            // Registers the view with an empty string and a SnatchOperate, then initializes shared
            // data keyed by the tool's code.
            ToolInfo.Intial(toolView, string.Empty, new SnatchOperate());
            CommonData.Initial(toolView.Code);
        }
    }
}
