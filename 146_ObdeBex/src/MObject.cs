using System;

namespace ObdeBex
{
    /// <summary>
    /// 领域对象的基类：接口返回的数据对象都从这里派生，按属性上的Xml特性名称读取返回内容
    /// </summary>
    [Serializable]
    public abstract class MObject
    {
    }
}
