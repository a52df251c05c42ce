/*
 * Declares a step presenter exposing a UserControl view, Start, OnReStart, a previous step, and an
 * OnNext that takes a list of TransSortPropertyViewEntity.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 分类转换 View接口
    /// </summary>
    public interface ISetTransSortPropertyPresenter : ICommonPresenterBase
    {
        UserControl SetTransSortPropertyView { get; }

        /// <summary>
        /// 处理相关事件
        /// </summary>
        void Start();

        /// <summary>
        /// 下一步
        /// </summary>
        void OnNext(List<TransSortPropertyViewEntity> viewEntityList);

        /// <summary>
        /// 上一步
        /// </summary>
        void OnBeforeStep();

        /// <summary>
        /// Spelled OnReStart with a capital S, as in the export and import presenters, unlike
        /// OnRestart in the shop and picture presenters.
        /// </summary>
        void OnReStart();
    }
}
