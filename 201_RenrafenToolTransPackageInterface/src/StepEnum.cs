namespace Renrafen.Tool.TransPackage
{
    /// <summary>
    /// 转包工具的操作步骤（OperationData.Option）：共用步骤的值与CommOperate的StepEnum相同，
    /// 另加功能选择、转包数据导入设置、完成转包。声明在工具的根命名空间，工具各层文件同时引用
    /// CommOperate.DbEntity时用这里的。
    /// </summary>
    public enum StepEnum
    {
        /// <summary>
        /// 功能选择（选择数据包）
        /// </summary>
        功能选择 = 0,

        /// <summary>
        /// 转包数据导入设置（导入数据包）
        /// </summary>
        转包数据导入设置 = 2,

        ShowDownLoadItem = 3,

        ChooseShop = 4,

        SetTransSort = 5,

        TransDetail = 6,

        UploadResult = 7,

        ExportPackageA = 8,

        ImportB = 9,

        ExportPackageB = 11,

        ImportP = 12,

        /// <summary>
        /// 完成转包
        /// </summary>
        完成转包 = 13
    }
}
