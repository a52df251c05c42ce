namespace Renrafen.Tool.QrCode
{
    /// <summary>
    /// 二维码工具的向导步骤：OperationData.Option 保存的值。
    /// 0-3 与公共模块（CommOperate）的步骤编号相同（ShowDownloadItemsPresenter 写入 3）；
    /// 显示二维码列表是本工具自己的步骤，取公共模块不用的 14。
    /// （声明在 Renrafen.Tool.QrCode 中：本工具各层的命名空间都在它之下，
    /// 同时引用 CommOperate.DbEntity 的文件也先找到本枚举。）
    /// </summary>
    public enum StepEnum
    {
        /// <summary>
        /// 没有步骤（从头开始）
        /// </summary>
        Initial = 0,

        /// <summary>
        /// 选择商品
        /// </summary>
        ChooseItems = 1,

        /// <summary>
        /// 下载商品
        /// </summary>
        DownloadItems = 2,

        /// <summary>
        /// 显示下载的商品
        /// </summary>
        ShowDownloadItems = 3,

        /// <summary>
        /// 显示生成的二维码
        /// </summary>
        DisplayQrCodeItems = 14
    }

    /// <summary>
    /// 把 OperationData.Option 转成本工具的步骤
    /// </summary>
    public class TransStepInfo
    {
        /// <summary>
        /// 转换对象：未定义的值原样转换，由 OnContinueLastOperation 的 default 分支从头开始
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        public StepEnum GetStepEnum(int operation)
        {
            return (StepEnum)operation;
        }
    }
}
