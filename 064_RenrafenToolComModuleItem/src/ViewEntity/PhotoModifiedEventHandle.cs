namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 图片修改完成事件
    /// </summary>
    delegate void PhotoModifiedEventHandle();
}
