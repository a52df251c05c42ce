using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    // 支持混批在阿里巴巴 presenter
    interface IIsSupportMixAlibabaPresenter : IBatchItemPresenter
    {
        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sourceViewEntityList">原列表</param>
        /// <param name="isSupport">是否支持</param>
        void OnPreviewChange(IList<BatchItemViewEntity> sourceViewEntityList, bool isSupport);
       
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sourceViewEntityList">原列表</param>
        /// <param name="isSupport">是否支持</param>
        void OnSaveChange(IList<BatchItemViewEntity> sourceViewEntityList, bool isSupport);
    }
}
