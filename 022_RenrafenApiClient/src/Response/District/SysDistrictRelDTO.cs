using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.District
{
    /// <summary>
    /// 系统地理关联实体
    /// </summary>
    [Serializable]
    public class SysDistrictRelDTO : BaseDTO
    {
        #region public virtual 属性

        /// <summary>
        /// 系统地区 
        /// </summary>
        [XmlElement("Sys_sysdistrict_id")]
        public int Sys_sysdistrict_id { get; set; }
        
        /// <summary>
        /// 地区品牌
        /// </summary>
        [XmlElement("Sys_district_id")]
        public int Sys_district_id { get; set; }
        
        /// <summary>
        /// 修改时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }
        
        /// <summary>
        /// 是否删除
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }
        
        #endregion
    }
}
