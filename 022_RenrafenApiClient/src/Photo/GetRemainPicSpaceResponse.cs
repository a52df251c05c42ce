/*
 * Holds the picture-space reply as strings read from XML elements and adds read-only properties
 * that turn them into a boolean flag and two megabyte labels. The raw properties keep the wire
 * text, and the derived ones convert through DataConvert on every read, so they never cache a
 * stale value.
 */
using System;
using System.Xml.Serialization;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Photo
{
    [Serializable]
    public class GetRemainPicSpaceResponse
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        [XmlElement("isSuccess")]
        public string IsSuccess { get; set; }

        /// <summary>
        /// 是否是成功的
        /// </summary>
        public bool IsSuc
        {
            get
            {
                // Converted on each read, so the flag follows any later change to IsSuccess.
                return DataConvert.ToBoolean(IsSuccess);
            }
        }
        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("error")]
        public string Error { get; set; }

        /// <summary>
        ///最大尺寸
        /// </summary>
        [XmlElement("maxPicturesSize")]
        public string MaxPicturesSize { get; set; }

        /// <summary>
        /// 最大的尺寸M
        /// </summary>
        public string MaxSize
        {
            get
            {
                // Divides by 1024 and formats with two decimals plus an M suffix: a raw value of
                // 2048 gives 2 and then the text 2.00M.
                return (DataConvert.ToDouble(MaxPicturesSize)/1024.0).ToString("f2")+"M";
            }
        }
        /// <summary>
        /// 剩余尺寸
        /// </summary>
        [XmlElement("remainPicturesSize")]
        public string RemainPicturesSize { get; set; }

        /// <summary>
        /// 剩余的尺寸
        /// </summary>
        public string RemainSize
        {
            get
            {
                // Same conversion as MaxSize: 512 gives 0.5, shown as 0.50M.
                return (DataConvert.ToDouble(RemainPicturesSize) / 1024.0).ToString("f2") + "M";
            }
        }
    }
}
