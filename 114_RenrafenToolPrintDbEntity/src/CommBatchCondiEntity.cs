using System.Collections.Generic;

namespace Renrafen.Tool.Print.DbEntity
{
    /// <summary>
    /// 订单批量设置查询条件实体
    /// </summary>
    public class CommBatchCondiEntity
    {
        /// <summary>
        /// 修改类别枚举
        /// </summary>
        public enum ChangeTypeEnum
        {
            /// <summary>
            /// The values are listed from None to ReplaceTempAndCode; each kind of change uses its
            /// own group of fields below.
            /// </summary>
            None,//不设置任何内容
            FindAndReplace,//查找并且置换
            ReplaceAll,//全部替换为
            ReplaceSendName,//置寄件人
            /// <summary>
            /// ReplaceTempAndCode uses both ReplTempId and ReplCodeText.
            /// </summary>
            ReplaceTempAndCode,//置模板和代码
            // 调用方所用的同值名称
            Replace = FindAndReplace, AllReplace = ReplaceAll,
            ReSendNameChange = ReplaceSendName, ReName = ReplaceSendName,
            TemplateChange = ReplaceTempAndCode, DySiteUseActor = ReplaceTempAndCode
        }

        /// <summary>
        /// 需要处理的列表数据
        /// </summary>
        public IList<BatchEditOrderViewEntity> SourceViewEntityList { get; set; }

        /// <summary>
        /// 修改类型
        /// </summary>
        public ChangeTypeEnum ChangeType { get; set; }

        #region 查找并替换的关键字段
        /// <summary>
        /// 查找文本
        /// </summary>
        public string FindText { get; set; }

        /// <summary>
        /// 替换文本
        /// </summary>
        public string ReplaceText { get; set; }
        #endregion

        #region 全部替换为的关键字段
        /// <summary>
        /// 替换为文本
        /// </summary>
        public string AllReplaceText { get; set; }
        #endregion

        #region 置寄件人的关键字段
        /// <summary>
        /// 寄件人名称
        /// </summary>
        public string ReplaceReNameText { get; set; }
        #endregion

        #region 置模板和代码的关键字段
        /// <summary>
        /// 匹配模板ID
        /// </summary>
        public int ReplTempId { get; set; }

        /// <summary>
        /// 设置DCAD代码
        /// </summary>
        public string ReplCodeText { get; set; }
        #endregion
    }
}
