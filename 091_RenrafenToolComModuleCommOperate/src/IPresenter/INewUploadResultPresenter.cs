using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 新上传结果页面Presenter接口
    /// </summary>
    public interface INewUploadResultPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 清除上次的上传任务
        /// </summary>
        void DeleteUpload();

        /// <summary>
        /// 为迁移好的商品生成上传任务明细
        /// </summary>
        void InsertUploadTaskDetail();

        /// <summary>
        /// 显示上传结果页面并开始上传
        /// </summary>
        void Start();

        /// <summary>
        /// 显示上传结果页面（继续上次的上传结果，不重新上传）
        /// </summary>
        void ResultStart();
    }
}
