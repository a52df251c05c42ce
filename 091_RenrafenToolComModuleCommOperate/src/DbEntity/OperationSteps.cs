namespace Renrafen.Tool.ComModule.CommOperate.DbEntity
{
    /// <summary>
    /// 选择店铺（阿里巴巴）页面保存的步骤，取值同 StepEnum
    /// </summary>
    public enum OperationSteps
    {
        /// <summary>
        /// 选择店铺
        /// </summary>
        ECHOOSESHOP = StepEnum.ChooseShop
    }

    /// <summary>
    /// 选择店铺页面保存的步骤，取值同 StepEnum
    /// </summary>
    public enum OperationResultCodeEnum
    {
        /// <summary>
        /// 选择店铺
        /// </summary>
        ChooseShop = StepEnum.ChooseShop,

        /// <summary>
        /// 选择了导出、分销或一键上传，再次打开时回到选择店铺
        /// </summary>
        ChooseAction = StepEnum.ChooseShop
    }

    /// <summary>
    /// 导出各页面保存的步骤，取值同 StepEnum
    /// </summary>
    public enum SysOption
    {
        /// <summary>
        /// 导出数据包
        /// </summary>
        ExportPackage = StepEnum.ExportPackageA,

        /// <summary>
        /// 导出完成
        /// </summary>
        ExportComplete = StepEnum.Complete
    }

    /// <summary>
    /// 类目转换页面保存的步骤（直接赋给 OperationData.Option）
    /// </summary>
    public static class Option
    {
        /// <summary>
        /// 设置类目转换
        /// </summary>
        public const int SetTransSort = (int)StepEnum.SetTransSort;

        /// <summary>
        /// 采集商品过滤、类目转换（有赞工具的名称）
        /// </summary>
        public const int Setting_CollectedItemFilter = (int)StepEnum.ShowDownLoadItem;
        public const int Setting_TransCategory = (int)StepEnum.SetTransSort;
        public const int Setting_TransCategoryBranch = (int)StepEnum.SetTransSort;

        /// <summary>
        /// 转换明细
        /// </summary>
        public const int TransDetail = (int)StepEnum.TransDetail;
    }

    /// <summary>
    /// 新上传页面保存的步骤（直接赋给 OperationData.Option）
    /// </summary>
    public static class ToolDataOption
    {
        /// <summary>
        /// 新上传的店铺与数据设置页面，再次打开时回到选择店铺
        /// </summary>
        public const int UploadNewCommodityDataSetView = (int)StepEnum.ChooseShop;

        /// <summary>
        /// 开始上传，再次打开时回到上传结果
        /// </summary>
        public const int BeginUpload = (int)StepEnum.UploadResult;
    }

    /// <summary>
    /// 店铺所在平台（平台编号 sysId）
    /// </summary>
    public enum ShopSysEnum
    {
        Taobao = 1,
        Paipai = 2,
        Alibaba = 7,
        Weidian = 18,
        MoGujie = 20,
        QuaveZa = 22
    }
}
