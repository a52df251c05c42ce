using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 操作步骤：one page of a flow (a row of sys_gatherStep or sys_uploadStep) and the operates
    /// done on it in order. A step with a Url runs on the page of that address; its child steps
    /// run right after it.
    /// </summary>
    public abstract class BaseStep
    {
        private IList<BaseOperate> operates = new List<BaseOperate>();
        private EntityCustom tmpData = new EntityCustom();

        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 父步骤（0 为顶层步骤）
        /// </summary>
        public int Parentid { get; set; }

        /// <summary>
        /// 顺序
        /// </summary>
        public int Indexnum { get; set; }

        /// <summary>
        /// 页面地址：empty when the step works on the page that is open
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 地址须完全相同（else the page's address need only contain Url）
        /// </summary>
        public bool Urlfullmatch { get; set; }

        /// <summary>
        /// 是否最后一步：the run ends after it
        /// </summary>
        public bool Isend { get; set; }

        /// <summary>
        /// 数据操作类型
        /// </summary>
        public DataOpeType DataOpeType { get; set; }

        /// <summary>
        /// 步骤的操作（按顺序）
        /// </summary>
        public IList<BaseOperate> Operates
        {
            get { return operates; }
        }

        /// <summary>
        /// 临时数据：the values this step's operates gathered, by content code
        /// </summary>
        public EntityCustom TmpData
        {
            get { return tmpData; }
        }
    }
}
