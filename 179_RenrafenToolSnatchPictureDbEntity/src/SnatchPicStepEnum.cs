namespace Renrafen.Tool.SnatchPicture.DbEntity
{
    /// <summary>
    /// 抓取图片工具的向导步骤：OperationData.Option 保存的值
    /// （1 选择商品，2 抓取条件设置，3 图片处理，4 导出图片，5 导出完成）
    /// </summary>
    public enum SnatchPicStepEnum
    {
        /// <summary>
        /// 选择商品
        /// </summary>
        ChooseItems = 1,

        /// <summary>
        /// 抓取条件设置（下载商品详情）
        /// </summary>
        ConditionsSetting = 2,

        /// <summary>
        /// 图片处理（过滤、水印）
        /// </summary>
        PictureHandle = 3,

        /// <summary>
        /// 导出图片
        /// </summary>
        ExportPicture = 4,

        /// <summary>
        /// 导出完成
        /// </summary>
        ExportPicComplete = 5
    }

    /// <summary>
    /// 把 OperationData.Option 转成本工具的步骤
    /// </summary>
    public class SnatchPicTransStepInfo
    {
        /// <summary>
        /// 转换对象：未定义的值原样转换，由 OnContinueLastOperation 的 default 分支从选择商品开始
        /// </summary>
        /// <param name="option">OperationData.Option</param>
        /// <returns></returns>
        public SnatchPicStepEnum GetStepEnum(int option)
        {
            return (SnatchPicStepEnum)option;
        }
    }

    /// <summary>
    /// 图片类型（sp_newpictures.picType）
    /// </summary>
    public enum PicTypeEnum
    {
        /// <summary>
        /// 主图
        /// </summary>
        Main = 1,

        /// <summary>
        /// PC端描述图
        /// </summary>
        Content = 2,

        /// <summary>
        /// 手机端描述图
        /// </summary>
        Phone = 3,

        /// <summary>
        /// 颜色（销售属性）图
        /// </summary>
        Color = 4,

        /// <summary>
        /// 角标图
        /// </summary>
        Tag = 5
    }
}
