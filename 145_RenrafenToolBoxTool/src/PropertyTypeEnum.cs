namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Which property page of a category IProductData.GetSortPropertyUrl gives; the server
    /// takes it as a number.
    /// </summary>
    public enum PropertyTypeEnum
    {
        Taobao,
        TaobaoSell,
        Paipai,
        SellProperty,
        UtilAlibabaType
    }
}
