/*
 * Copies values between objects by matching property names without regard to case. GetPropertyMap
 * indexes a type's public properties by lowercased name, and CopyProperties looks each source
 * property up in such a map and writes the converted value to the destination.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

using Renrafen.CommonUtil;

namespace PropertyCopying
{
    /// <summary>
    /// 数据实体帮助类
    /// </summary>
    internal class PropertyCopier
    {
        /// <summary>
        /// 获取属性字典对象，所有属性名都转为小写
        /// </summary>
        protected Dictionary<string, PropertyInfo> GetPropertyMap(Type type)
        {
            Dictionary<string, PropertyInfo> dicPI = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] PIarray = type.GetProperties();
                if (PIarray != null)
                {
                    for (int i = 0; i < PIarray.Length; i++)
                    {
                        // Names differing only in case share a key, so the later property in the
                        // array wins.
                        dicPI[PIarray[i].Name.ToLower()] = PIarray[i];
                    }
                }
            }
            return dicPI;
        }

        protected void CopyProperties(object sourceEntity, PropertyInfo[] sourceEntityPIArr, object destEntity, Dictionary<string, PropertyInfo> destEntityPIDic)
        {
            // A null argument makes the copy do nothing rather than throw.
            if (sourceEntity == null || destEntity == null || sourceEntityPIArr == null || destEntityPIDic == null)
            { return; }
            object sourcePropValue = null;
            object destPropValue = null;
            string tempName = null;
            for (int i = 0; i < sourceEntityPIArr.Length; i++)
            {
                tempName = sourceEntityPIArr[i].Name.ToLower();
                if (destEntityPIDic.ContainsKey(tempName))
                {
                    sourcePropValue = sourceEntityPIArr[i].GetValue(sourceEntity, null);
                    // Nullable targets convert to their underlying type: source text "12" into an
                    // int? property becomes 12.
                    try
                    {
                        //如果字段不存在或值为null,该句会出现异常
                        destPropValue = Convert.ChangeType(sourcePropValue, Nullable.GetUnderlyingType(destEntityPIDic[tempName].PropertyType) ?? destEntityPIDic[tempName].PropertyType);
                    }
                    catch (Exception ex)
                    {
                        destPropValue = null;
                        Log.WriteLog("写入数据发生异常:" + ex.Message);
                    }
                    // SetValue is outside the try, so a failure to set the property, such as one
                    // without a setter, reaches the caller.
                    destEntityPIDic[tempName].SetValue(destEntity, destPropValue, null);
                }
            }
        }
	}
}
