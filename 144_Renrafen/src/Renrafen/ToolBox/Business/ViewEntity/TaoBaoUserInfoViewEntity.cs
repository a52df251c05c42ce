/*
 * XmlSerializer maps the result element of the response onto the result property.
 */
using System.Xml.Serialization;

namespace Renrafen.ToolBox.Business.ViewEntity
{
    /// <summary>
    /// 淘宝授权用户信息的返回包装：result元素是用户信息
    /// </summary>
    public class TaoBaoUserInfoViewEntity
    {
        [XmlElement("result")]
        public UserInfo result { get; set; }
    }
}
