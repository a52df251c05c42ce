namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 改变省份事件
    /// </summary>
    /// <param name="addrCode">省份的省份代码</param>
    delegate void ProvinceChangedEventHandle(string addrCode);
}
