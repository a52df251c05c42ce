using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ToAlibaba.IPresenter
{
    /// <summary>
    /// 继续上次操作或重新开始
    /// </summary>
    public interface ILastOpePresenter : IPresenterBase
    {
        /// <summary>
        /// 询问是否继续上次保存的步骤
        /// </summary>
        void StartView(StepEnum stepEnum);

        /// <summary>
        /// 继续上次的步骤
        /// </summary>
        void OnContinueLastOperation(StepEnum stepEnum);

        /// <summary>
        /// 清空数据重新开始
        /// </summary>
        void OnRestart();
    }
}
