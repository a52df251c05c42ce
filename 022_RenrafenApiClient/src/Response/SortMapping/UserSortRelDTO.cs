using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.SortMapping
{
    /// <summary>
    /// 卖家分类跟分类系统分类映射
    /// </summary>
    [Serializable]
    public class UserSortRelDTO : BaseDTO
    {
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// 映射的一方分类ID(上传时的sortId1)
        /// </summary>
        [XmlElement("Sortid1")]
        public int Sortid1 { get; set; }

        /// <summary>
        /// 映射的另一方分类ID(上传时的sortId2)
        /// </summary>
        [XmlElement("Sortid2")]
        public int Sortid2 { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        /// <summary>
        /// 删除状态 0-未删除 1-已删除
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }
    }
}
