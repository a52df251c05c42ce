using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// 正在使用的其它工具产品
    /// </summary>
    [Serializable]
    public class ToolProduct
    {
    }
}
