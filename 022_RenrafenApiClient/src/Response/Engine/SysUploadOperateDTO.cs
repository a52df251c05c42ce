using System;
using System.Xml.Serialization;


namespace Renrafen.ApiClient.Response.Engine
{
    /// <summary>
    /// One upload or gather step as read from XML. Element names are case-sensitive and must match
    /// the attributes exactly. When an element is absent, an int field reads as 0, a bool as false
    /// and a string as null. As a result, a missing Parentopeid, Pos, Deselementpos, Custompos,
    /// Groupindex or Inonetrwithope cannot be told apart from an explicit 0, and code reading these
    /// fields must not treat 0 as proof that the server sent a value. Bool elements accept only
    /// true, false, 1 or 0; any other text makes the whole response fail to deserialize. Modifytime
    /// must be in xs:dateTime form. Del follows the 0/1 rule in its own summary, and rows with Del
    /// 1 are still deserialized, so filtering them is up to the caller. Sysid, Stepid,
    /// Operatecontentid and Parentopeid are plain ints, and nothing here checks that they refer to
    /// existing rows. Renaming a property is safe only if its XmlElement name stays the same.
    /// </summary>
    [Serializable]
    public class SysUploadOperateDTO : BaseDTO
    {
        /// <summary>
        /// 最大采集数
        /// </summary>
        [XmlElement("Maxcount")]
        public int Maxcount { get; set; }

        /// <summary>
        /// 按顺序采集
        /// </summary>
        [XmlElement("Gatheraccordingindex")]
        public bool Gatheraccordingindex { get; set; }

        /// <summary>
        /// 不采集选中内容
        /// </summary>
        [XmlElement("Isexcrs")]
        public bool Isexcrs { get; set; }

        /// <summary>
        /// 判断条件
        /// </summary>
        [XmlElement("Judgecondition")]
        public string Judgecondition { get; set; }

        /// <summary>
        /// 成功时停止操作
        /// </summary>
        [XmlElement("Isfinishwhensuc")]
        public bool Isfinishwhensuc { get; set; }

        /// <summary>
        /// 寻找失败时停止操作
        /// </summary>
        [XmlElement("Isfinishwhenerr")]
        public bool Isfinishwhenerr { get; set; }

        /// <summary>
        /// id 
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// 来源于哪个系统
        /// </summary>
        [XmlElement("Sysid")]
        public int Sysid { get; set; }

        /// <summary>
        /// 上传操作步骤id
        /// </summary>
        [XmlElement("Stepid")]
        public int Stepid { get; set; }

        /// <summary>
        /// 操作步骤包的id
        /// </summary>
        [XmlElement("Operatecontentid")]
        public int Operatecontentid { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [XmlElement("Name")]
        public string Name { get; set; }

        /// <summary>
        /// 操作索引
        /// </summary>
        [XmlElement("Indexnum")]
        public int Indexnum { get; set; }

        /// <summary>
        /// 操作步骤的类型
        /// </summary>
        [XmlElement("Operatetype")]
        public int Operatetype { get; set; }

        /// <summary>
        /// 人为改变操作状态
        /// </summary>
        [XmlElement("Manualchangeopestate")]
        public bool Manualchangeopestate { get; set; }

        /// <summary>
        /// Iframe
        /// </summary>
        [XmlElement("Frame")]
        public string Frame { get; set; }

        /// <summary>
        /// Css选择器
        /// </summary>
        [XmlElement("Cssselection")]
        public string Cssselection { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        [XmlElement("Defaultvalue")]
        public string Defaultvalue { get; set; }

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

        /// <summary>
        /// 是否跳到其他步骤中
        /// </summary>
        [XmlElement("Gotootherstep")]
        public bool Gotootherstep { get; set; }

        /// <summary>
        /// [规范] 上传数据的类型,基本信息|描述|邮费 等
        /// </summary>
        [XmlElement("Uploaddatatype")]
        public int Uploaddatatype { get; set; }

        /// <summary>
        /// [规范] 如果元素已存在,不覆盖 如记录淘宝已存在属性
        /// </summary>
        [XmlElement("Fixexist")]
        public bool Fixexist { get; set; }

        /// <summary>
        /// [规范] 是否直接找选中的元素,还是先要获取匹配到css元素内容,再匹配键
        /// </summary>
        [XmlElement("Keyinselected")]
        public bool Keyinselected { get; set; }

        /// <summary>
        /// [规范] 匹配后取的当前子元素位置
        /// </summary>
        [XmlElement("Pos")]
        public int Pos { get; set; }

        /// <summary>
        /// [规范] 取属性html,text?
        /// </summary>
        [XmlElement("Property")]
        public string Property { get; set; }

        /// <summary>
        /// [规范] 前缀
        /// </summary>
        [XmlElement("Prefix")]
        public string Prefix { get; set; }

        /// <summary>
        /// [规范] 后缀
        /// </summary>
        [XmlElement("Suffix")]
        public string Suffix { get; set; }

        /// <summary>
        /// [规范] 上传项的父操作步骤
        /// </summary>
        [XmlElement("Parentopeid")]
        public int Parentopeid { get; set; }

        /// <summary>
        /// [规范] 上传项开始操作前先取兄弟节点的位置index
        /// </summary>
        [XmlElement("Deselementpos")]
        public int Deselementpos { get; set; }

        /// <summary>
        /// [规范] 执行完成后,操作兄弟节点完成操作状态
        /// </summary>
        [XmlElement("Finishfollowbrother")]
        public int Finishfollowbrother { get; set; }

        /// <summary>
        /// [规范] 平台的采集脚本是否要求从父节点搜索css节点
        /// </summary>
        [XmlElement("Gatherfromparent")]
        public bool Gatherfromparent { get; set; }

        /// <summary>
        /// [平台限制规范] 向上查找父节点的级数
        /// </summary>
        [XmlElement("Parentlevels")]
        public int Parentlevels { get; set; }

        /// <summary>
        /// [规范] 当前项的采集要等待另一个采集结束后才可以开发
        /// </summary>
        [XmlElement("Waittoexcother")]
        public bool Waittoexcother { get; set; }

        /// <summary>
        /// [规范] 平台的采集脚本是否要求从自定义节点搜索css节点
        /// </summary>
        [XmlElement("Custompos")]
        public int Custompos { get; set; }

        /// <summary>
        /// [规范] 自定义的采集错误信息
        /// </summary>
        [XmlElement("Customerrinfo")]
        public string Customerrinfo { get; set; }

        /// <summary>
        /// [规范] 是否需要替换属性值为其他
        /// </summary>
        [XmlElement("Needreplacepro")]
        public bool Needreplacepro { get; set; }

        /// <summary>
        /// [规范] 需要替换的节点属性值
        /// </summary>
        [XmlElement("Replaceproname")]
        public string Replaceproname { get; set; }

        /// <summary>
        /// [规范] 节点属性值被替换成的自定义文本
        /// </summary>
        [XmlElement("Replaceprotext")]
        public string Replaceprotext { get; set; }

        /// <summary>
        /// [规范] 是否需要替换事件
        /// </summary>
        [XmlElement("Needreplaceevent")]
        public bool Needreplaceevent { get; set; }

        /// <summary>
        /// [规范] 需要执行的js名称
        /// </summary>
        [XmlElement("Replaceeventname")]
        public string Replaceeventname { get; set; }

        /// <summary>
        /// [规范] 需要执行的js方法
        /// </summary>
        [XmlElement("Replaceeventmethod")]
        public string Replaceeventmethod { get; set; }

        /// <summary>
        /// [规范] 取key的类型,默认显示或子节点显示
        /// </summary>
        [XmlElement("Keytype")]
        public int Keytype { get; set; }

        /// <summary>
        ///[规范] 默认显示或子节点显示为空,需要自定义的key
        /// </summary>
        [XmlElement("Keycustom")]
        public string Keycustom { get; set; }

        /// <summary>
        /// [规范] 是否能正则匹配
        /// </summary>
        [XmlElement("Gatherwithregular")]
        public bool Gatherwithregular { get; set; }

        /// <summary>
        /// [规范] 当前采集结果的序列
        /// </summary>
        [XmlElement("Groupindex")]
        public int Groupindex { get; set; }

        /// <summary>
        /// [规范] [平台之间的关系] 在这个步骤完毕之后才能产生,与哪个步骤一起执行
        /// </summary>
        [XmlElement("Inonetrwithope")]
        public int Inonetrwithope { get; set; }
    }
}
