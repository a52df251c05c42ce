/*
 * Carries one sort's name and id together with the ids of the items that belong to that sort.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 具体信息描述，请移步http://open.taobao.com/doc2/detail/?docType=1&docId=102488&docPath=4_1
    /// </summary>
    public class Property_ListTaobaoViewEntity : ViewEntityBase
    {
        public string SortName { get; set; }

        public int SortId { get; set; }

        public IList<int> ItemIdList { get; set; }
    }
}
