using System;

namespace ObdeBex.Domain.Logistics
{
    /// <summary>
    /// 运费模板中的一条运费规则
    /// </summary>
    [Serializable]
    public class TopFee : MObject
    {
    }
}
