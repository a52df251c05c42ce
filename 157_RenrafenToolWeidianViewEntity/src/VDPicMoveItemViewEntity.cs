namespace Renrafen.Tool.Weidian.ViewEntity
{
    /// <summary>
    /// 图片搬家中一个宝贝的搬家信息
    /// </summary>
    public class VDPicMoveItemViewEntity
    {
    }
}
