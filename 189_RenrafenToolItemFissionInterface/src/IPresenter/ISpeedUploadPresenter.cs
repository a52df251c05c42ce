using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.IPresenter
{
    /// <summary>
    /// 极速上传（宝贝裂变）控制层接口：取得宝贝，填写品牌，按品牌裂变导出淘宝助理5数据包
    /// </summary>
    public interface ISpeedUploadPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示页面（当前的宝贝和品牌）
        /// </summary>
        void Start();

        /// <summary>
        /// 根据宝贝地址下载宝贝，替换当前的宝贝
        /// </summary>
        bool DownloadItem(string url, out string errorInfo);

        /// <summary>
        /// 导入淘宝助理5数据包的第一个宝贝，替换当前的宝贝
        /// </summary>
        bool ImportPackage(string fileName, out string errorInfo);

        /// <summary>
        /// 保存品牌（去掉空白和重复的）
        /// </summary>
        void SaveBrands(IList<string> brands);

        /// <summary>
        /// 开始裂变导出
        /// </summary>
        bool StartExport(string fileName, out string errorInfo);

        /// <summary>
        /// 停止导出
        /// </summary>
        void StopExport();
    }
}
