/*
 * Upgrade reply with the latest version string and a FileBean array read from FileList.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Upgrade
{
    [Serializable]
    public class GetUpradeFileListResponse:BaseResponseForUpgrade
    {
        [XmlElement("LatestVer")]
        public string LatestVer;


        [XmlArray("FileList")]
        [XmlArrayItem("FileBean")]
        public FileBean[] FileList;
       
    }
}
