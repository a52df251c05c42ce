/*
 * Turns a delimited text payload into entity objects for a named table: records are separated by
 * ';' and values by '|', and each value lines up by position with a supplied field name. One
 * overload fills generic EntityCustom objects. The other also maps each record onto a typed
 * BaseEntity subclass, which it finds by table name in a dictionary built once, under a lock, by
 * scanning the assemblies in the application base directory. Values are trimmed and have escaped
 * separators restored after splitting, and values carrying the byte prefix are Base64-decoded to
 * byte arrays.
 */
using System;
using System.Collections.Generic;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.Service
{
    /// <summary>
    /// 通用更新数据服务类
    /// </summary>
    public static class CommonUpdateDataService
    {
        /// <summary>
        /// 实体对象字典
        /// </summary>
        private static Dictionary<string, Type> _dicEntity = null;
        /// <summary>
        /// 同步对象
        /// </summary>
        private static object _objLock = new object();

        /// <summary>
        /// 操作数据
        /// </summary>
        /// <param name="dataStr">数据字符串，记录之间用“;”分隔，字段之间用“|”分隔</param>
        public static void OperateUpdateData(string tableName, string[] fieldNameArr, string dataStr, ref IList<EntityCustom> listEntityCus)
        {
            // Split never returns an empty array, so this guard never fires; an empty dataStr
            // still yields one empty record, which is not added.
            string[] dataStrArr = dataStr.Split(';');
            if (dataStrArr.Length <= 0)
            {
                return;
            }

            // dataStr, fieldNameArr and the list must be non-null, or a NullReferenceException is
            // thrown; entities are appended to whatever the list already holds.
            EntityCustom entityCus = new EntityCustom(tableName);
            string[] valueStrArr = null;
            object valueObj = null;
            string valueStr = string.Empty;
            string fieldName = string.Empty;
            // Example: fields {id, name} and text 1|a;2|b add two entities; 1|a|x adds one with
            // the extra x ignored, and a trailing ';' leaves an empty record that the check below
            // drops.
            for (int i = 0; i < dataStrArr.Length; i++)
            {
                valueStrArr = dataStrArr[i].Split('|');
                if (valueStrArr.Length <= 0)
                {
                    continue;
                }

                entityCus = new EntityCustom(tableName);
                valueStr = string.Empty;
                valueObj = null;
                for (int j = 0; j < fieldNameArr.Length; j++)
                {
                    // A record with fewer values than field names is not parsed; every field is
                    // still set, carrying the last value assigned (null for a fresh record), so
                    // short rows produce all-null entities, which are not added to the list.
                    if (valueStrArr.Length >= fieldNameArr.Length)
                    {
                        valueStr = valueStrArr[j];
                        if (!string.IsNullOrEmpty(valueStr))
                        {
                            // A value starting with the byte prefix has the prefix removed, is
                            // trimmed and unescaped, then Base64-decoded; text that is not valid
                            // Base64 throws FormatException out of the method, leaving earlier
                            // records already in the list.
                            if (valueStr.StartsWith(DataConstant.BytePreFix))
                            {
                                string temp = valueStr.Substring(DataConstant.BytePreFix.Length);
                                valueObj = Convert_ByteStr(ConvertValue(temp));
                            }
                            else
                            {
                                valueObj = ConvertValue(valueStr);
                            }
                        }
                        else
                        {
                            valueObj = null;
                        }
                    }
                    entityCus[fieldNameArr[j]] = valueObj;
                }
                // The Length check drops an empty record even when there is only one field name,
                // where the split of an empty string would otherwise pass the count test.
                if (valueStrArr.Length >= fieldNameArr.Length && dataStrArr[i].Length > 0)
                {
                    listEntityCus.Add(entityCus);
                }
            }
        }

        /// <summary>
        /// 操作数据
        /// </summary>
        /// <param name="dataStr">数据字符串，记录之间用“;”分隔，字段之间用“|”分隔</param>
        public static void OperateUpdateData(string tableName, string[] fieldNameArr, string dataStr, ref IList<BaseEntity> listEntity)
        {
            // Parses exactly as the EntityCustom overload, then converts each record with
            // GetBaseEntity and adds the typed entity instead.
            string[] dataStrArr = dataStr.Split(';');
            if (dataStrArr.Length <= 0)
            {
                return;
            }

            EntityCustom entityCus = new EntityCustom(tableName);
            string[] valueStrArr = null;
            object valueObj = null;
            string valueStr = string.Empty;
            string fieldName = string.Empty;
            for (int i = 0; i < dataStrArr.Length; i++)
            {
                valueStrArr = dataStrArr[i].Split('|');
                if (valueStrArr.Length <= 0)
                {
                    continue;
                }

                entityCus = new EntityCustom(tableName);
                valueStr = string.Empty;
                valueObj = null;
                for (int j = 0; j < fieldNameArr.Length; j++)
                {
                    if (valueStrArr.Length >= fieldNameArr.Length)
                    {
                        valueStr = valueStrArr[j];
                        if (!string.IsNullOrEmpty(valueStr))
                        {
                            if (valueStr.StartsWith(DataConstant.BytePreFix))
                            {
                                string temp = valueStr.Substring(DataConstant.BytePreFix.Length);
                                valueObj = Convert_ByteStr(ConvertValue(temp));
                            }
                            else
                            {
                                valueObj = ConvertValue(valueStr);
                            }
                        }
                        else
                        {
                            valueObj = null;
                        }
                    }
                    entityCus[fieldNameArr[j]] = valueObj;
                }
                BaseEntity entity = GetBaseEntity(entityCus);
                // A table name with no matching entity type gives null here, so every record of
                // that table is dropped and the list is left unchanged.
                if (entity != null && valueStrArr.Length >= fieldNameArr.Length && dataStrArr[i].Length > 0)
                {
                    listEntity.Add(entity);
                }
            }
        }

        /// <summary>
        /// Throws FormatException on invalid Base64 and ArgumentNullException on null, which
        /// ConvertValue returns for a blank payload.
        /// </summary>
        private static byte[] Convert_ByteStr(string txt)
        {
            return Convert.FromBase64String(txt);
        }

        /// <summary>
        /// Trims the value and returns null when nothing is left, then turns the escape tokens back
        /// into ';' and '|'. This runs after splitting, so an escaped separator stays inside its
        /// value instead of splitting it.
        /// </summary>
        private static string ConvertValue(string txt)
        {
            if (txt != null) txt = txt.Trim();
            if (string.IsNullOrEmpty(txt)) return null;
            txt = txt.Trim();
            string str1 = DataConstant.DivisionSignStr;
            string str2 = DataConstant.DivisionSignStr2;

            return txt.Replace(str1, ";").Replace(str2, "|");
        }

        /// <summary>
        /// 获得基本实体对象
        /// </summary>
        /// <param name="entCus">自定义实体对象</param>
        private static BaseEntity GetBaseEntity(EntityCustom entCus)
        {
            // Builds a fresh typed entity for the record's table name and copies every field by
            // name into that entity's own EntityCustom; null comes back when the record, its name
            // or the matching type is missing.
            if (entCus == null)
            {
                return null;
            }
            string tableName = entCus.Name;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            BaseEntity entity = GetBaseEntity(tableName);
            if (entity == null)
            {
                return null;
            }
            EntityCustom entityCus = entity.EntityCustom;
            IList<Field> fieldList = entCus.Fields;
            for (int i = 0; i < fieldList.Count; i++)
			{
                entityCus.SetValue(fieldList[i].FieldName, fieldList[i].FieldValue);
			}
            return entity;
        }

        /// <summary>
        /// 判断是否是实体名称
        /// </summary>
        public static bool IsEntityName(string tableName)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                return false;
            }
            // Lookup ignores case and surrounding spaces because the dictionary keys are
            // lowercased type names: " Order " matches a class named Order.
            tableName = tableName.ToLower().Trim();
            Dictionary<string, Type> dicEntity = GetEntityDicNoLan();
            if (dicEntity == null)
            {
                return false;
            }

            if (dicEntity.ContainsKey(tableName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获得基本实体对象
        /// </summary>
        private static BaseEntity GetBaseEntity(string tableName)
        {
            BaseEntity entity = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            tableName = tableName.ToLower().Trim();
            Dictionary<string, Type> dicEntity = GetEntityDicNoLan();
            if (dicEntity == null)
            {
                return null;
            }
            Type entityType = null;
            if (dicEntity.ContainsKey(tableName))
            {
                entityType = dicEntity[tableName];
            }
            else
            {
                return null;
            }
            // Activator.CreateInstance needs a public parameterless constructor; the as cast
            // yields null if the type is not a BaseEntity.
            entity = Activator.CreateInstance(entityType) as BaseEntity;
            return entity;
        }

        private static Dictionary<string, Type> GetEntityDicNoLan()
        {
            // Double-checked locking builds the dictionary once per process; later calls reuse it,
            // so entity types in assemblies added to the folder afterwards are not found.
            if (_dicEntity == null)
            {
                lock (_objLock)
                {
                    if (_dicEntity == null)
                    {
                        _dicEntity = GetDicEntity();
                    }
                }
            }
            return _dicEntity;
        }

        /// <summary>
        /// 获得实体对象字典，从程序集中分析获得
        /// </summary>
        private static Dictionary<string, Type> GetDicEntity()
        {
            Dictionary<string, Type> dicEntity = new Dictionary<string, Type>();
            AssemblyLoader helper = AssemblyLoader.Singleton;
            AppDomain appDomain = AppDomain.CurrentDomain;
            string BaseDirectory = appDomain.BaseDirectory;
            IList<System.Reflection.Assembly> assList = helper.LoadAssembliesOnlyInPath(BaseDirectory, false, false);
            System.Reflection.Assembly ass = null;
            for (int j = 0; j < assList.Count; j++)
            {
                ass = assList[j];
                try
                {
                    // Assemblies whose full name contains the listed marker are skipped without
                    // loading their types.
                    if (ass.FullName.IndexOf("DevExpress.Xpo.v8.2.vshost", StringComparison.OrdinalIgnoreCase) >= 0
                        || ass.FullName.IndexOf("DevExpress.Xpo.v8.2.vshost", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        continue;
                    }
                    Type[] typeList = ass.GetTypes();
                    for (int i = 0; i < typeList.Length; i++)
                    {
                        Type type = typeList[i];
                        // Only types whose direct base type is named BaseEntity match, by name
                        // rather than type identity; a class deriving from such a subclass is not
                        // registered.
                        if (type != null && type.BaseType != null
                            && type.BaseType.Name == "BaseEntity")
                        {
                            // Keys are lowercased class names, so two entity classes with the same
                            // name in any case, in one or several assemblies, collapse to the last
                            // one scanned.
                            dicEntity[type.Name.ToLower()] = type;
                        }
                    }
                }
                catch (System.Reflection.ReflectionTypeLoadException rex)
                {
                    // When any type in an assembly fails to load, its loader errors are logged and
                    // none of that assembly's types are registered; other exceptions propagate out
                    // of the scan.
                    if (rex.LoaderExceptions != null)
                    {
                        for (int i = 0; i < rex.LoaderExceptions.Length; i++)
                        {
                            Log.WriteLog(ass.FullName, rex.LoaderExceptions[i]);
                        }
                    }
                    else
                    {
                        Log.WriteLog(ass.FullName, rex);
                    }
                }
            }
            return dicEntity;
        }
    }
}
