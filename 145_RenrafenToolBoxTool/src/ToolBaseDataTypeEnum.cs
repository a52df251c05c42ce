namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// The kinds of base data a tool asks the toolbox to bring up to date before it opens
    /// (ToolViewBase.InitialTool). All, the default, asks for nothing by itself.
    /// </summary>
    public enum ToolBaseDataTypeEnum
    {
        All,
        AllData,
        PrdSort,
        ShipInfo,
        Amazon,
        BaseTrans,
        Brand,
        GongGin,
        JingHuo,
        PostDisAreaTransArea,
        ShopList,
        SizeCategory,
        SpJianpan,
        产品设备型号数据,
        支付方式,
        /// <summary>
        /// Names the tools ask for the categories by (GatherSortBrand, Snatch, ItemFission, UploadMoGuJie,
        /// BookGather, …): the kind the toolbox's service updates as PrdSort.
        /// </summary>
        SzgMeasure = PrdSort,
        淘宝类目 = PrdSort,
        分类信息 = PrdSort,
        Category = PrdSort,
        /// <summary>
        /// Names the tools ask for the user's shops by (ShopCopy, SupplyOfGoods, DeleteShopItem, UploadOneKey).
        /// </summary>
        Shop = ShopList,
        店铺 = ShopList
    }
}
