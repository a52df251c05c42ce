/*
 * Reply that carries a list of downloaded property info records.
 */
using System;
using System.Xml.Serialization;
using Renrafen.ApiClient.Response;

using System.Collections.Generic;


namespace Renrafen.ApiClient.Response.SortMapping
{
    [ Serializable]
   public class GetDownloadRelSortIdListResponse : BaseResponseForSop
    {
       /// <summary>
       /// These two attributes together expect a DownloadPropertyInfoList wrapper element holding
       /// DownloadPropertyInfo children, and each child becomes one DTO.
       /// </summary>
       [XmlArrayItem("DownloadPropertyInfo")]
       [XmlArray("DownloadPropertyInfoList")]
       public List<SysDownloadPropertyInfoDTO> DownloadPropertyInfoList { get; set; }
    }
}
