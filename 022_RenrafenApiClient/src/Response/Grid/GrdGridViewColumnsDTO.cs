using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Grid
{
    /// <summary>
    /// One grid column setting; Sequence orders the columns and Del, Mustshow and Visible are
    /// integer flags.
    /// </summary>
    [Serializable]
    public class GrdGridViewColumnsDTO : BaseDTO
    {
        /// <summary>
        /// 自动编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 控件编号
        /// </summary>
        public int Gridviewid { get; set; }
        /// <summary>
        /// 字段名
        /// </summary>
        public string Columnname { get; set; }
        /// <summary>
        /// 显示标题
        /// </summary>
        public string Columnheadertext { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime Modifytime { get; set; }
        /// <summary>
        /// 影藏或显示
        /// </summary>
        public int Del { get; set; }
        /// <summary>
        /// 顺序
        /// </summary>
        public int Sequence { get; set; }
        /// <summary>
        /// 必选
        /// </summary>
        public int Mustshow { get; set; }
        /// <summary>
        /// 可见
        /// </summary>
        public int Visible { get; set; }
    }
}
