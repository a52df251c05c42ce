/*
 * Generates every ordering of an array by recursive swapping. Each position in turn takes each
 * remaining element, the rest is permuted, and the swap is then undone, so the input array ends in
 * its original order.
 */
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Item.Dao
{
    /// <summary>
    /// 排列组合
    /// </summary>
    /// <typeparam name="T">元素类型</typeparam>
    internal class PermutationAndCombination<T>
    {
        /// <summary>
        /// 获取数组全部元素的全排列，如 {a,b} 得到 {a,b}、{b,a}
        /// </summary>
        /// <param name="array">数组</param>
        /// <returns>全排列列表，空数组时为空列表</returns>
        public static List<T[]> GetPermutation(T[] array)
        {
            List<T[]> list = new List<T[]>();
            if (array == null || array.Length == 0)
            {
                return list;
            }
            Permutation(array, 0, list);
            return list;
        }

        /// <summary>
        /// 依次把每个元素换到start位置，再排列其后的元素
        /// </summary>
        private static void Permutation(T[] array, int start, List<T[]> list)
        {
            // At the last position one ordering is complete, and a copy is stored because the
            // working array keeps changing. A one-element array yields itself once, and {a,b,c}
            // yields 3! = 6 arrays.
            if (start == array.Length - 1)
            {
                list.Add((T[])array.Clone());
                return;
            }
            for (int i = start; i < array.Length; i++)
            {
                Swap(array, start, i);
                Permutation(array, start + 1, list);
                Swap(array, start, i);
            }
        }

        private static void Swap(T[] array, int i, int j)
        {
            T temp = array[i];
            array[i] = array[j];
            array[j] = temp;
        }
    }
}
