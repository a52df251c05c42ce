/*
 * Decides how to resume after an interrupted earlier operation. Start reads the user's
 * autoContinue setting, which defaults to false, and either continues at once or shows the view so
 * the user can choose. OnRestart clears the stored items and operation steps before reopening the
 * main page, while OnContinue reopens it with both kept.
 */
using Renrafen.Tool.DeleteShopItem.IPresenter;
using Renrafen.Tool.DeleteShopItem.IView;
using Renrafen.Tool.DeleteShopItem.Common;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.DeleteShopItem.Presenter
{
    /// <summary>
    /// 上次操作中断控制层
    /// </summary>
    public class LastOpePresenter : ILastOpePresenter
    {
        /// <summary>
        /// 视图层接口
        /// </summary>
        private ILastOpeView _lastOpeView;

        /// <summary>
        /// 基本构造函数
        /// </summary>
        public LastOpePresenter(ILastOpeView lastOpeView)
        {
            _lastOpeView = lastOpeView;
            // Gives the view its presenter before Start can show it.
            _lastOpeView.LastOpePresenter = this;
        }

        /// <summary>
        /// 开始执行
        /// </summary>
        public void Start()
        {
            bool isAutoContinue = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "false"));
            if (isAutoContinue)
            {
                // With auto-continue on, the view is never shown.
                OnContinue();
                return;
            }
            _lastOpeView.ShowView();
        }

        /// <summary>
        /// 重新开始
        /// </summary>
        public void OnRestart()
        {
            //主页面业务接口
            IShopItemMainPresenter shopItemMainPresenter = ObjectGetter.GetPresenter<IShopItemMainPresenter>();
            // Items are cleared, then saved steps, before Start, so the main page opens with no
            // earlier work.
            shopItemMainPresenter.DeleteShopItem();
            shopItemMainPresenter.DeleteOperateData();
            shopItemMainPresenter.Start();
        }

        /// <summary>
        /// 继续上次工作
        /// </summary>
        public void OnContinue()
        {
            IShopItemMainPresenter shopItemMainPresenter = ObjectGetter.GetPresenter<IShopItemMainPresenter>();
            shopItemMainPresenter.Start();
        }
    }
}
