/*
 * Static helpers that search, filter and group any IList<T> or IEnumerable<T> through
 * caller-supplied delegates. Find, FindAll and FindIndex hand a real List<T> to its built-in
 * method and otherwise scan by index, so both paths give the first match, every match in order, or
 * the first matching index. GroupKeys builds on GroupBy, and ElementProject is the key selector
 * both take.
 */
using System;
using System.Collections.Generic;

namespace Renrafen.Tool.UploadMoGuJie.Common
{
    public static class ListExtension
    {
        /// <summary>
        /// 查找指的匹配项
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        public static T Find<T>(IList<T> list,Predicate<T> match)
        {
            // The as-cast yields null for arrays and other IList<T> implementations, which then
            // take the manual loop below.
            List<T> fl = list as List<T>;
            if (fl != null)
            {
                return fl.Find(match);
            }
            else
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (match(list[i]))
                    {
                        return list[i];
                    }
                }
                // No match gives default(T), which is null for reference types and zero or an
                // all-default struct for value types, so a matched default value looks the same as
                // no match.
                return default(T);
            }
        }

        /// <summary>
        /// 查找指的匹配项
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        public static IList<T> FindAll<T>(IList<T> list, Predicate<T> match)
        {
            List<T> fl = list as List<T>;
            if (fl != null)
            {
                return fl.FindAll (match);
            }
            else
            {
                // A fresh list is built, so the result never shares storage with the input and is
                // empty when nothing matches.
                List<T> newList = new List<T>();
                for (int i = 0; i < list.Count; i++)
                {
                    if (match(list[i]))
                    {
                        newList.Add(list[i]);
                    }
                }
                return newList;
            }
        }

        /// <summary>
        /// 查找指的匹配项的下表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        public static int FindIndex<T>(IList<T> list, Predicate<T> match)
        {
            List<T> fl = list as List<T>;
            if (fl != null)
            {
                return fl.FindIndex(match);
            }
            else
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (match(list[i]))
                    {
                        return i;
                    }
                }
                // Returning -1 mirrors List<T>.FindIndex, so callers test both paths the same way.
                return -1;
            }
        }

        /// <summary>
        /// 按指定属性分组
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TProp"></typeparam>
        /// <param name="list"></param>
        /// <param name="project"></param>
        /// <returns></returns>
        public static Dictionary<TProp, List<T>> GroupBy<T,TProp>(IList<T> list, ElementProject<T,TProp> project)
        {
            // Example: "ab", "cd", "e" projected by length give {2: ["ab","cd"], 1: ["e"]}, and
            // items keep their input order within each group.
            Dictionary<TProp, List<T>> result = new Dictionary<TProp, List<T>>();


            for (int i = 0; i < list.Count; i++)
            {
                TProp propValue = project(list[i]);
                // A null key from the projection makes ContainsKey throw ArgumentNullException, so
                // the projection must not return null.
                if (result.ContainsKey(propValue))
                {
                    result[propValue].Add(list[i]);
                }
                else
                {
                    result[propValue] = new List<T>{list[i]};
                }
            }

            return result;
        }

        /// <summary>
        /// 按指定属性分组,但只返回DIc中的key值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TProp"></typeparam>
        /// <param name="list"></param>
        /// <param name="project"></param>
        /// <returns></returns>
        public static List<TProp> GroupKeys<T, TProp>(IList<T> list, ElementProject<T, TProp> project)
        {
            // Keys come from the grouped dictionary, so each distinct projected value appears
            // once, and the grouped lists are built only to be discarded.
            Dictionary<TProp, List<T>> tt = GroupBy(list, project);
            List<TProp> key = new List<TProp>();
            foreach (KeyValuePair<TProp,List<T>> de in tt)
            {
                key.Add(de.Key);
            }

            return key;
        }

        /// <summary>
        /// 对IEnumerable进行筛选
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        public static IEnumerable<T> Where<T> (IEnumerable<T> source, System.Predicate<T> match)
        {
            // As an iterator, nothing runs until the result is enumerated, and match is called
            // again on every fresh enumeration.
            foreach (T item in source)
            {
                if (match(item))
                {
                    yield return item;
                }
            }
        }
    }



    public delegate TProp ElementProject<T, TProp>(T element);
}
