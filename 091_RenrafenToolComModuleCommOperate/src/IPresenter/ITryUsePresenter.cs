using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// Presenter接口
    /// </summary>
    public interface ITryUsePresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 判断是否试用，并且显示试用相关提示信息
        /// </summary>
        /// <returns></returns>
        bool IsShowTryUse();

        /// <summary>
        /// 打开产品订购流程地址
        /// </summary>
        /// <param name="_serviceCode"></param>
        /// <param name="childServiceFirst"></param>
        void OnOpenOrderUrl(string _serviceCode, bool childServiceFirst);
    }
}
