/*
 * XML result of adding a picture, filled by XmlSerializer from the isSuccess, error, existPicName,
 * newPicUrl and newPicId elements.
 */
using System;
using System.Xml.Serialization;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Photo
{
    /// <summary>
    /// 添加图片的返回结果对象
    /// </summary>
    [Serializable]
    public class AddPictureResponse
    {
        [XmlElement("isSuccess")]
        public string IsSuccess { get; set; }
        /// <summary>
        /// 是否更新成功状态
        /// </summary>
        public bool IsSuc
        {
            // Computed on every read from the raw IsSuccess text through DataConvert.ToBoolean. It
            // has no setter, so XmlSerializer skips it.
            get
            {

                return DataConvert.ToBoolean(IsSuccess);
            }
        }

        [XmlElement("error")]
        public string Error { get; set; }

        [XmlElement("existPicName")]
        public string ExistPicName { get; set; }

        [XmlElement("newPicUrl")]
        public string NewPicUrl { get; set; }

        /// <summary>
        /// An int, so a reply without newPicId leaves 0.
        /// </summary>
        [XmlElement("newPicId")]
        public int NewPicId { get; set; }
    }
}
