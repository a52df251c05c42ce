namespace Renrafen.AutoRepair
{
    /// <summary>
    /// 下载修复进度事件：curValue 为已处理的文件数，最大为 maxValue
    /// </summary>
    public delegate void DownOrUpgradeProgressChangedEventHandler(string toolCode, int maxValue, int curValue, string taskInfo, string curProgressInfo);
}
