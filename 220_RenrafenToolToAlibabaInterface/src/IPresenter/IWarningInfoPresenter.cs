using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ToAlibaba.IPresenter
{
    /// <summary>
    /// 使用须知页面
    /// </summary>
    public interface IWarningInfoPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示使用须知
        /// </summary>
        void Start();

        /// <summary>
        /// 同意后进入上次的步骤或选择商品
        /// </summary>
        void OnNext();
    }
}
