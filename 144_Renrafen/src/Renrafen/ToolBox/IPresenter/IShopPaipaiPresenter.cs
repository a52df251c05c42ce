namespace Renrafen.ToolBox.IPresenter
{
    /// <summary>
    /// 拍拍店铺编辑Presenter接口
    /// </summary>
    internal interface IShopPaipaiPresenter : IShopPresenter
    {
    }
}
