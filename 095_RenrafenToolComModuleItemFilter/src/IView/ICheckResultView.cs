/*
 * Declares the result dialog that reports how many items matched, with two presenter properties
 * and two ShowView overloads: one taking sysId and the source ids for
 * SetKeyWordFilterItemPresenter, and a count-only one for SetKeyWordsFilterPresenter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;

namespace Renrafen.Tool.ComModule.ItemFilter.IView
{
    /// <summary>
    /// 已过滤商品数量显示结果
    /// </summary>
    public interface ICheckResultView : IViewBase
    {
        /// <summary>
        /// SetKeyWordFilterItemPresenter assigns itself here in its constructor, and its
        /// AutomaticFilterStart accepts the matches only when ShowView returns DialogResult.Yes.
        /// </summary>
        ISetKeyWordFilterItemPresenter SetKeyWordFilterItemPresenter { get; set; }
        /// <summary>
        /// 显示已过滤商品数量
        /// </summary>
        DialogResult ShowView(int result, int sysId, IList<int> sourceItemIdList);
        /// <summary>
        /// 设置关键字过滤的Presenter(SetKeyWordsFilterPresenter在构造时设置)
        /// </summary>
        ISetKeyWordsFilterPresenter SetKeyWordsFilterPresenter { get; set; }
        /// <summary>
        /// 显示已过滤商品数量(SetKeyWordsFilterPresenter使用)
        /// </summary>
        DialogResult ShowView(int result);
    }
}
