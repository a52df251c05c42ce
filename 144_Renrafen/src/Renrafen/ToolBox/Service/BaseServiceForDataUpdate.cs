/*
 * Reflection helpers for copying values between objects of different types by matching property
 * names without regard to case. GetPropertyInfoDic builds a lower-cased name lookup for the target
 * type. CopyProperties then walks the source properties and converts each matching value to the
 * target property's type before setting it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service
{
    internal class BaseServiceForDataUpdate
    {
        /// <summary>
        /// 获使类型propertyname与PropertyInfo的对应关系
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>对应关系</returns>
        protected Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            Dictionary<string, PropertyInfo> keyValues = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] pinfo = type.GetProperties();
                if (pinfo != null)
                {
                    for (int i = 0; i < pinfo.Length; i++)
                    {
                        // Names that differ only in case map to the same key, and the later
                        // property overwrites the earlier one.
                        keyValues[pinfo[i].Name.ToLower()] = pinfo[i];
                    }
                }
            }
            return keyValues;
        }
        /// <summary>
        /// 复制数据
        /// </summary>
        /// <param name="source">源数据</param>
        /// <param name="sourcePropertys">源数据的属性组</param>
        /// <param name="des">复制到的数据</param>
        /// <param name="desProDic">复制到的数据的属性与PropertyInfo的对应关系</param>
        protected void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string, PropertyInfo> desProDic)
        {
            // Any null argument makes the copy a silent no-op.
            if (source == null || des == null || sourcePropertys == null || desProDic == null) 
            {
                return;
            }
            object value = null;
            object value2 = null;
            string tName = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                tName = sourcePropertys[i].Name.ToLower();
                if (desProDic.ContainsKey(tName))
                {
                    value = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // Nullable targets are converted to their underlying type, so a source
                        // string "5" going into an int? property becomes 5.
                        value2 = Convert.ChangeType(value, Nullable.GetUnderlyingType(desProDic[tName].PropertyType) ?? desProDic[tName].PropertyType);
                    }
                    catch (Exception ex)
                    {
                        value2 = null;
                        Log.WriteLog("转换数据失败，"+ex.Message);
                    }
                    // The target is written even when conversion failed, in which case null is
                    // set.
                    desProDic[tName].SetValue(des, value2, null);
                }
            }
        }
    }
}
