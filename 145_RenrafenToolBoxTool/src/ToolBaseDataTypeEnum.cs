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
        Category,
        GongGin,
        JingHuo,
        PostDisAreaTransArea,
        Shop,
        ShopList,
        SizeCategory,
        SpJianpan,
        产品设备型号数据,
        分类信息,
        店铺,
        支付方式,
        淘宝类目,
        /// <summary>
        /// The name GatherSortBrand asks for: its only base data are the Taobao categories, the
        /// kind the toolbox's service updates as PrdSort.
        /// </summary>
        SzgMeasure = PrdSort
    }
}
