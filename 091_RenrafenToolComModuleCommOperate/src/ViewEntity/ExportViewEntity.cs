/*
 * Bundles what an export needs: the snatch module identifier, the item lists in both Bean and
 * Sp_item form, the output file name and a flag. It only carries data; filling and reading the
 * lists is left to callers.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.CommOperate.ViewEntity
{
    public class ExportViewEntity
    {
        /// <summary>
        /// 抓取系统内模块的唯一标识
        /// </summary>
        public SysEnumSnatch SysEnum { get; set; }

        /// <summary>
        /// 代替Sys_item类型的列表
        /// </summary>
        public List<Bean> SysItemList { get; set; }

        /// <summary>
        /// 代替Sp_iteam类型的列表
        /// </summary>
        public IList<Sp_item> SpItemList { get; set; }

        /// <summary>
        /// 导出的文件名称
        /// </summary>
        public string ExportFileName { get; set; }

        public bool isTaobao5 { get; set; }
    }
}
