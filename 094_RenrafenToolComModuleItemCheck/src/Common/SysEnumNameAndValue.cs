/*
 * Builds a map from enumeration item value to display name for the items the tool server returns
 * for a system id and code. Both strings are trimmed before they are stored.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.ItemCheck.Common
{
    /// <summary>
    /// 维度数值和显示名称
    /// </summary>
    public class SysEnumNameAndValue
    {
        /// <summary>
        /// 获取指定邓记的数值和显示名称
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetDicValueAndNameOfSysEnum(int sysId, string code)
        {
            //获取维度字典数据
            IList<Sys_sysEnumItem> dicItemList = ToolServer.BaseData.GetEnumItemByCode(sysId, code);

            Dictionary<string, string> dicValueAndName = new Dictionary<string, string>();
            //值
            string dicValue = string.Empty;
            //名称
            string dicName = string.Empty;
            foreach (Sys_sysEnumItem item in dicItemList)
            {
                dicValue = item.Value.Trim();
                dicName = item.Enumitemname.Trim();
                // Dictionary.Add throws ArgumentException when two items share a value after
                // trimming, e.g. "1" and " 1 ". A null Value or Enumitemname already fails at
                // Trim.
                dicValueAndName.Add(dicValue, dicName);
            }

            return dicValueAndName;
        }
    }
}
