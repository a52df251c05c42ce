using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 上传结果步骤的Presenter接口
    /// </summary>
    public interface IVDUploadResultPresenter : IPresenterBase
    {
        /// <summary>
        /// 按检查结果（来源宝贝编号 → 店铺宝贝编号与检查结果）写入上传任务明细
        /// </summary>
        void InsertUploadTaskDetail(Dictionary<int, Dictionary<int, string>> sourceItemIdAndShopItemIdCheckItemResult);

        /// <summary>
        /// 显示上传结果
        /// </summary>
        void Start();
    }
}
