using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Grid
{
    /// <summary>
    /// 记录用户表头信息
    /// </summary>
    public class GrdGridViewDTO : BaseDTO
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 表头名称
        /// </summary>
        public string Gridname { get; set; }
        /// <summary>
        /// 用户控件名称
        /// </summary>
        public string Controlname { get; set; }
        /// <summary>
        /// 文件名
        /// </summary>
        public string Filename { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime Modifytime { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public int Del { get; set; }
    }
}
