/*
 * Holds a process-wide key/value store in one static Hashtable; every read, write and clear runs
 * under one shared lock, and entries stay until Clear empties them.
 */
using System;
using System.Collections;

/// <summary>
/// 通用的内存缓存
/// 无限期，临时变量
/// </summary>
namespace Renrafen.Tool.ItemQuery.Common
{
    public static class CacheDb
    {
        private static Hashtable _hashKeyWord = new Hashtable();
        private static readonly Object _objLock = new object();

        public static void Add(Object key, Object value)
        {
            lock (_objLock)
            {
                // Checking first turns a repeated key into an overwrite, since Hashtable.Add would
                // throw on a duplicate key.
                if (_hashKeyWord.ContainsKey(key))
                {
                    _hashKeyWord[key] = value;
                }
                else
                {
                    _hashKeyWord.Add(key, value);
                }
            }
        }

        public static Object Get(Object key)
        {
            lock (_objLock)
            {
                // A missing key and a stored null value both come back as null.
                if (_hashKeyWord.ContainsKey(key))
                {
                    return _hashKeyWord[key];
                }
                return null;
            }
        }

        public static void Clear()
        {
            lock (_objLock)
            {
                if (_hashKeyWord != null)
                {
                    _hashKeyWord.Clear();
                }
            }
        }
    }
}
