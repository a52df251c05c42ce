namespace Renrafen.ToolBox.Business.DataRef.CloudSnatch.Snatch
{
    /// <summary>
    /// 抓取任务的来源（tool_snatchTask.fromtype）：0 本地执行，1 经云端服务执行（TaskSnatchWorker 同）
    /// </summary>
    internal enum Tool_snatchTaskFromType
    {
        本地采集 = 0,
        云端采集 = 1,
    }

    /// <summary>
    /// 抓取商品的来源（tool_snatchItem.fromtype）：0 客户端采集，1 云端下载
    /// </summary>
    internal enum Tool_snatchItemFromType
    {
        客户端采集 = 0,
        云端下载 = 1,
    }

    /// <summary>
    /// 商品的处理状态（hasoperate）：0 等待检测，1 处理中（其它程序不得处理，CloudSnatchDao 同）
    /// </summary>
    internal enum ItemOperateState
    {
        等待检测 = 0,
        处理中 = 1,
    }
}
