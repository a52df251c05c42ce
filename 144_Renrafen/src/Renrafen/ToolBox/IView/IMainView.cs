using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;


namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// Tool views are looked up by toolCode, and the extra string args are passed through to the
    /// tool when it is opened, shown or closed.
    /// </summary>
    interface IMainView : Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 视图对应的模型
        /// </summary>
        IMainPresenter Presenter { get; set; }

        /// <summary>
        /// 关闭指定的工具视图
        /// </summary>
        /// <param name="toolCode">要关闭的工具编码</param>
        /// <param name="args">工具中传递过来的参数</param>
        void CloseToolView(string toolCode,params string[] args);

        /// <summary>
        /// 展示主界面
        /// </summary>
        void ShowUseDialog();

        /// <summary>
        /// 主界面数据初始化
        /// </summary>
        void Initial(int noReadMsgCount,string ver,string mainVer,string backFile,bool toolBoxIsOrder,string exparydate,int exparyday);

        /// <summary>
        /// 新增一个工具视图
        /// </summary>
        void AddToolView(ToolViewBase toolView, bool disposeWhenRemove);

        /// <summary>
        /// 获取对应的工具视图
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="args">要传递过去的参数</param>
        /// <returns>工具视图</returns>
        ToolViewBase GetToolView(string toolCode,params string[] args);

        /// <summary>
        /// 获取当前工具
        /// </summary>
        /// <returns>当前的工具</returns>
        ToolViewBase GetCurrentTool();

        /// <summary>
        /// 展示指定页面
        /// </summary>
        /// <param name="toolCode">要展示的工具</param>
        /// <param name="args">参数</param>
        void DisplayPage(string toolCode,string toolName, params string[] args);

    }
}
