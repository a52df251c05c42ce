namespace Renrafen.Tool.UploadOneKey.Common
{
    /// <summary>
    /// 一键上传保存的完成步骤（OperationData.Option 的值，与 CommOperate 的 StepEnum 同值）
    /// </summary>
    public enum CompleteStep
    {
        /// <summary>
        /// 还没有操作
        /// </summary>
        Before = 0,

        /// <summary>
        /// 显示已下载的商品：与下载步骤同值（2），再次打开工具时回到已下载商品列表
        /// </summary>
        ShowDownItem = 2,

        /// <summary>
        /// 全部操作完成
        /// </summary>
        OperatedAll = 13
    }
}
