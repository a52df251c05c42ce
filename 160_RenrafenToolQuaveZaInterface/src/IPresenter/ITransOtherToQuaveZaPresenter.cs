/*
 * Presenter contract that converts items into the given shop, with progress.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IPresenter
{
    /// <summary>
    /// 把商品转换为有赞商品（带进度）
    /// </summary>
    public interface ITransOtherToQuaveZaPresenter : IPresenterBase
    {
        void Start(int shopId);
    }
}
