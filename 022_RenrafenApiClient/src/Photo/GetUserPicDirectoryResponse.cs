/*
 * XML result listing a user's picture directories, with the success text exposed as a bool through
 * IsSuc.
 */
using System;
using System.Xml.Serialization;
using Renrafen.ApiClient.Photo;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Photo
{
    [Serializable]
    public class GetUserPicDirectoryResponse 
    {
        
        [XmlElement("isSuccess")]
        public string IsSuccess {get;set;}

        /// <summary>
        /// 是否成功状态
        /// </summary>
        public bool IsSuc
        {
            get
            {

                return DataConvert.ToBoolean(IsSuccess);
            }
        }

        [XmlElement("error")]
        public string Error {get;set;}

        /// <summary>
        /// The directorys wrapper holds one directory item per PicDirectory; the array stays null
        /// when the wrapper is absent.
        /// </summary>
        [XmlArray("directorys")]
        [XmlArrayItem("directory")]
        public PicDirectory[] PicDirectoryList;
  
    }
}
