using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 1688 允许擅自修改价格和图片 presenter
    /// </summary>
    interface IIsPicAndPriceAlibabaPresenter : IBatchItemPresenter
    { 
        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sourceViewEntityList">原列表</param>
        /// <param name="isPicAuthOffer">是否允许擅自修改图片</param>
        /// <param name="isPriceAuthOffer">是否允许擅自修改价格</param>
        void OnPreviewChange(IList<BatchItemViewEntity> sourceViewEntityList, bool isPicAuthOffer, bool isPriceAuthOffer);
       
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sourceViewEntityList">原列表</param>
        /// <param name="isPicAuthOffer">是否允许擅自修改图片</param>
        /// <param name="isPriceAuthOffer">是否允许擅自修改价格</param>
        void OnSaveChange(IList<BatchItemViewEntity> sourceViewEntityList, bool isPicAuthOffer, bool isPriceAuthOffer);
    }
}
