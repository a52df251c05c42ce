namespace Renrafen.Tool.ComModule.CommOperate.DbEntity
{
    /// <summary>
    /// 向导步骤：OperationData.Option 保存的值。工具再次打开时由 TransStepInfo.GetStepEnum
    /// 转回本枚举，继续上次中断的步骤。数值与本模块各步骤写入的 Option 一致
    /// （下载 2、显示下载商品 3、转换明细 6、上传结果 7、导入 9/10、导出 11、导入易掌柜 12）。
    /// </summary>
    public enum StepEnum
    {
        /// <summary>
        /// 没有步骤（从头开始）
        /// </summary>
        None = 0,

        /// <summary>
        /// 没有步骤（同 None）
        /// </summary>
        Default = 0,

        /// <summary>
        /// 没有步骤（同 None）
        /// </summary>
        Null = None,

        /// <summary>
        /// 中断（没有步骤）
        /// </summary>
        中断 = None,

        /// <summary>
        /// 一键上传工具的步骤名称：各自对应上面的步骤
        /// </summary>
        打开程序 = None,
        Before = None,
        DownLoadItem = DownLoad,
        ShowItem = ChooseShop,
        ImportRenrafenCenter = ImportB,
        ExportBatchSzBatch = UploadResult,
        OperatedAll = Complete,

        /// <summary>
        /// 货源工具（SupplyOfGoods）的步骤名：显示采集商品、设置运费（明细转换）、设置转换属性（导出数据包）、
        /// 导出完成、导出失败、完成导入旧版数据、新波次的外部数据设置、外部匹配结果、完成
        /// </summary>
        ShowDownloadItem = ShowDownLoadItem,
        SetFreight = TransDetail,
        SetTransPro = ExportPackageA,
        ExportFinish = 40,
        ExportFailure = 41,
        FinishImportLorraro = 42,
        NewPackGetOuterDataSet = 43,
        NewPackGetOuterResult = 44,
        NewPackFinish = 45,

        /// <summary>
        /// 有赞工具的步骤名称：各自对应上面的步骤
        /// </summary>
        选择现有店铺 = ChooseItem,
        获取淘宝商品信息 = DownLoad,
        展示淘宝商品信息 = ShowDownLoadItem,
        输入规则 = ChooseShop,
        店铺分类 = SetTransSort,
        扫描商品 = 14,
        处理主图详情 = 17,
        上传商品 = 18,

        /// <summary>
        /// 转阿里巴巴工具的步骤名称：各自对应上面的步骤
        /// </summary>
        全部重做 = None,
        SnatchItem = ChooseItem,

        /// <summary>
        /// 选择商品
        /// </summary>
        ChooseItem = 1,

        /// <summary>
        /// 下载商品
        /// </summary>
        DownLoad = 2,

        /// <summary>
        /// 显示下载的商品
        /// </summary>
        ShowDownLoadItem = 3,

        /// <summary>
        /// 选择店铺（选择操作）
        /// </summary>
        ChooseShop = 4,

        /// <summary>
        /// 设置类目转换
        /// </summary>
        SetTransSort = 5,

        /// <summary>
        /// 转换明细
        /// </summary>
        TransDetail = 6,

        /// <summary>
        /// 上传结果
        /// </summary>
        UploadResult = 7,

        /// <summary>
        /// 导出数据包
        /// </summary>
        ExportPackageA = 8,

        /// <summary>
        /// 导入人人发（ImportRenrafenPresenter）
        /// </summary>
        ImportB = 9,

        /// <summary>
        /// 导入完成
        /// </summary>
        FinishImport = 10,

        /// <summary>
        /// 导出数据包（导出进度）
        /// </summary>
        ExportPackageB = 11,

        /// <summary>
        /// 导入易掌柜（ImportLorraroPresenter）
        /// </summary>
        ImportP = 12,

        /// <summary>
        /// 导出完成，整个流程结束
        /// </summary>
        Complete = 13,

        /// <summary>
        /// 图书采集工具的步骤：选择来源店铺、选择操作、选择商品、下载设置、开始导出、下载完成、
        /// 类目转换、明细转换、发布、上传、选择文件、获取来源店铺、导入本地、选择导入目录、导出完成、结束
        /// </summary>
        ChooseSourcesShopStep = 20,
        SelectOpet = 21,
        SelectProduct = 22,
        DownloadSet = 23,
        StartExport = 24,
        DownLoadComplete = 25,
        TransCat = 26,
        TransItem = 27,
        Publish = 28,
        Upload = 29,
        ChoiceFile = 30,
        GetSourceShop = 31,
        ImportLocal = 32,
        SelectProduceDirectoryForRENRAFEN = 33,
        SelectProduceDirectoryForYZG = 34,
        FinishExport = 35,
        Finish = 36
    }
}
