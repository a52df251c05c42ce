using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IPresenter
{
    /// <summary>
    /// 输入规则（目标店铺、价格、标题等）步骤
    /// </summary>
    public interface IDataSetPresenter : IPresenterBase
    {
        void Start();

        /// <summary>
        /// 添加店铺，sysId大于0时按平台添加
        /// </summary>
        bool AddNewShop(int sysId);

        /// <summary>
        /// 下一步：把商品转到这个有赞店铺
        /// </summary>
        void OnNext(int shopId);

        void OnBeforeStep();
    }
}
