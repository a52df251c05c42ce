namespace Renrafen.Tool.Snatch
{
    /// <summary>
    /// 抓取工具的向导步骤：OperationData.Option 保存的值。
    /// 与公共模块（CommOperate）各步骤写入的编号相同（下载 2、显示下载商品 3、选择店铺 4、
    /// 类目转换 5、转换明细 6、上传结果 7、导出 8/11、导入 9、导入易掌柜 12、完成 13）；
    /// 公共模块没有单独编号的步骤取它不用的 14 起。
    /// （声明在 Renrafen.Tool.Snatch 中：本工具各层的命名空间都在它之下，
    /// 同时引用 CommOperate.DbEntity 的文件也先找到本枚举。）
    /// </summary>
    public enum StepEnum
    {
        /// <summary>
        /// 选款（选择要抓取的商品）
        /// </summary>
        选款 = 1,

        /// <summary>
        /// 采集（下载商品）
        /// </summary>
        采集 = 2,

        /// <summary>
        /// 采集完成（显示下载的商品）
        /// </summary>
        采集完成 = 3,

        /// <summary>
        /// 选择分类（选择店铺和操作）
        /// </summary>
        选择分类 = 4,

        /// <summary>
        /// 设置物流（类目转换）
        /// </summary>
        设置物流 = 5,

        /// <summary>
        /// 设置详情（转换明细）
        /// </summary>
        设置详情 = 6,

        /// <summary>
        /// 上架（上传结果）
        /// </summary>
        上架 = 7,

        /// <summary>
        /// 导出中
        /// </summary>
        导出中 = 8,

        /// <summary>
        /// 导入数据
        /// </summary>
        导入数据 = 9,

        /// <summary>
        /// 导出完成
        /// </summary>
        导出完成 = 11,

        /// <summary>
        /// 导入易掌柜
        /// </summary>
        导入ezg = 12,

        /// <summary>
        /// 整个流程结束
        /// </summary>
        Complete = 13,

        /// <summary>
        /// 加载选款
        /// </summary>
        加载选款 = 14,

        /// <summary>
        /// 选款预览
        /// </summary>
        选款预览 = 15,

        /// <summary>
        /// 加载数据集（新上传）
        /// </summary>
        加载数据集 = 16,

        /// <summary>
        /// 打包（新上传结果）
        /// </summary>
        打包 = 17,

        /// <summary>
        /// 上架中（新上传结果）
        /// </summary>
        上架ing = 18
    }

    /// <summary>
    /// 把 OperationData.Option 转成本工具的步骤
    /// </summary>
    public class TransStepInfo
    {
        /// <summary>
        /// 转换对象：未定义的值原样转换，由 OnContinueLastOperation 的 default 分支从选款开始
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        public StepEnum GetStepEnum(int operation)
        {
            return (StepEnum)operation;
        }
    }
}
