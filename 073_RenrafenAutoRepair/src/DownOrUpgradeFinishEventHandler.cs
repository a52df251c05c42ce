namespace Renrafen.AutoRepair
{
    /// <summary>
    /// 下载修复完成事件：suc 是否成功
    /// </summary>
    public delegate void DownOrUpgradeFinishEventHandler(bool suc, string toolCode, string toolName);
}
