namespace Renrafen.Tool.UploadMoGuJie
{
    /// <summary>
    /// 蘑菇街工具的向导步骤：OperationData.Option 保存的值，继续上次操作时由 OperatePresenter 打开对应的界面。
    /// 0-3 与公共模块（CommOperate）的步骤编号相同（ShowDownloadItemsPresenter 写入 3）；
    /// 上传结果记录为 28（MGJUploadResultPresenter 写入）。
    /// （声明在 Renrafen.Tool.UploadMoGuJie 中：本工具各层的命名空间都在它之下，
    /// 同时引用 CommOperate.DbEntity 的文件也先找到本枚举。）
    /// </summary>
    public enum StepEnum
    {
        /// <summary>
        /// 没有步骤（从头开始）
        /// </summary>
        None = 0,

        /// <summary>
        /// 未知（同None）
        /// </summary>
        未知 = None,

        /// <summary>
        /// 选择商品
        /// </summary>
        Start = 1,

        /// <summary>
        /// 下载商品
        /// </summary>
        DownloadBefore = 2,

        /// <summary>
        /// 显示下载的商品
        /// </summary>
        DownloadAfter = 3,

        /// <summary>
        /// 转换类目
        /// </summary>
        TransDetail = 5,

        /// <summary>
        /// 转换类目（同TransDetail）
        /// </summary>
        转换类目 = TransDetail,

        /// <summary>
        /// 数据设置
        /// </summary>
        TransSort = 6,

        /// <summary>
        /// 转换结果
        /// </summary>
        TransDetailResult = 7,

        /// <summary>
        /// 检测重复铺货
        /// </summary>
        CheckItemStart = 8,

        /// <summary>
        /// 检测重复铺货（同CheckItemStart）
        /// </summary>
        检测重复铺货 = CheckItemStart,

        /// <summary>
        /// 上传商品
        /// </summary>
        UploadStart = 9,

        /// <summary>
        /// 编辑描述（不是可继续的步骤）
        /// </summary>
        编辑描述 = 10,

        /// <summary>
        /// 上传结果记录
        /// </summary>
        UploadResultStart = 28
    }

    /// <summary>
    /// 把 OperationData.Option 转成本工具的步骤
    /// </summary>
    public class TransStepInfo
    {
        /// <summary>
        /// 转换对象：未定义的值原样转换，由 OnContinueLastOperation 的 default 分支从头开始
        /// </summary>
        public StepEnum GetStepEnum(int operation)
        {
            return (StepEnum)operation;
        }
    }

    /// <summary>
    /// 商品编辑后保存的步骤
    /// </summary>
    public static class Step
    {
        /// <summary>
        /// 编辑完重复铺货的商品，进入上传
        /// </summary>
        public const int ITEM_EDIT = (int)StepEnum.UploadStart;
    }

    /// <summary>
    /// 转换结果页跳转时保存的步骤
    /// </summary>
    public static class OperateCode
    {
        /// <summary>
        /// 转到转换结果
        /// </summary>
        public const int GotoMGJTransDetailResult = (int)StepEnum.TransDetailResult;

        /// <summary>
        /// 转到检测重复铺货
        /// </summary>
        public const int GotoMGJCheckTransResult = (int)StepEnum.CheckItemStart;

        /// <summary>
        /// 转到上传
        /// </summary>
        public const int GotoMGJUploadTransResult = (int)StepEnum.UploadStart;
    }
}
