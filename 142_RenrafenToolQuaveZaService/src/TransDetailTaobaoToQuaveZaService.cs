namespace Renrafen.Tool.QuaveZa.Service
{
    /// <summary>
    /// 淘宝商品转为有赞商品：与阿里巴巴商品的转换相同（ServiceRegister按来源平台名分别注册）
    /// </summary>
    public class TransDetailTaobaoToQuaveZaService : TransDetailAlibabaToQuaveZaService
    {
    }
}
