using System;
using System.Xml.Serialization;
using Renrafen.ApiClient.Response;

namespace Renrafen.ApiClient.Photo
{
    /// <summary>
    /// 图片目录
    /// </summary>
    [Serializable]
    public class PicDirectory
    {
        /// <summary>
        /// 图片目录Id
        /// </summary>
        [XmlElement("directoryId")]
        public int DirectoryId ;

        /// <summary>
        /// 父级目录Id
        /// </summary>
        [XmlElement("parentId")]
        public int ParentId ;

        /// <summary>
        /// 图片目录名称
        /// </summary>
        [XmlElement("directoryName")]
        public string DirectoryName ;
    }
}
