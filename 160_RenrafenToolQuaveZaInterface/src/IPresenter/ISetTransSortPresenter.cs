/*
 * Presenter contract for the category conversion step: SysId holds the source system,
 * SetTransSortView exposes the WinForms control to host, and OnNext, OnBeforeStep, OnRestart and
 * OnStop move the step along.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IPresenter
{
    /// <summary>
    /// 店铺分类（类目转换）步骤
    /// </summary>
    public interface ISetTransSortPresenter : IPresenterBase
    {
        /// <summary>
        /// 来源系统
        /// </summary>
        int SysId { get; set; }

        UserControl SetTransSortView { get; }

        void Start();

        /// <summary>
        /// 下一步：isBeforeTransDetail为是否询问属性预转换
        /// </summary>
        void OnNext(bool isBeforeTransDetail);

        void OnRestart();

        void OnStop();

        void OnBeforeStep();
    }
}
