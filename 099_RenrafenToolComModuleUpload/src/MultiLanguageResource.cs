/*
 * Holds static accessors that each take a culture and return a localized error message string for
 * one upload-related failure case. Every accessor shown ignores its CultureInfo argument and
 * returns string.Empty, so callers get an empty message for any culture, including a null one.
 */
using System;
using System.Globalization;
using System.Resources;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload
{
    /// <summary>
    /// Marked serializable although it has no instance fields; all members are static.
    /// </summary>
    [Serializable]
    public class MultiLanguageResource
    {
        /// <summary>
        /// 拍拍删除错误消息
        /// </summary>
        public static string CN_Error_Delisting_CannotDelist(CultureInfo ci)
        {
            // Returns an empty string whatever culture is passed, so a caller that shows this text
            // displays nothing.
            return string.Empty;
        }

        /// <summary>
        /// 拍拍新品错误消息
        /// </summary>
        public static string CN_Error_NewItem_CatIdNotExist(CultureInfo ci)
        {
            return string.Empty;
        }

        /// <summary>
        /// 拍拍新品错误消息
        /// </summary>
        public static string CN_Error_NewItem_CannotPublish(CultureInfo ci)
        {
            return string.Empty;
        }

        /// <summary>
        /// 拍拍名称修改错误消息
        /// </summary>
        public static string CN_Error_UpdateName_EmptyStockId(CultureInfo ci)
        {
            return string.Empty;
        }

        /// <summary>
        /// 拍拍价格修改错误消息
        /// </summary>
        public static string CN_Error_UpdatePrice_EmptyStockId(CultureInfo ci)
        {
            return string.Empty;
        }

        /// <summary>
        /// 拍拍上架商品出错
        /// </summary>
        public static string CN_Error_Listing_CannotChangeState(CultureInfo ci)
        {
            return string.Empty;
        }

        /// <summary>
        /// 拍拍下架商品出错
        /// </summary>
        public static string CN_Error_Delisting_CannotChangeState(CultureInfo ci)
        {
            return string.Empty;
        }

        /// <summary>
        /// 淘宝发布新品店铺授权日期过期
        /// </summary>
        public static string CN_ERROR_PublishItemToTaobao_EndDateWarn(CultureInfo ci)
        {
            // Returns an empty string for every culture, like the other accessors here.
            return string.Empty;
        }
    }
}
