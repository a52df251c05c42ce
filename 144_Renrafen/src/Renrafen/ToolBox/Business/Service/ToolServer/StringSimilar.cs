/*
 * Measures how far apart two strings are with three edit-distance algorithms, each filling a
 * dynamic-programming table, and turns the result into a similarity through the out parameter.
 * Every public method follows the same path: Prepare normalizes both inputs, a table is built and
 * filled, and GetResult reads the distance from the last cell and derives the similarity.
 * Levenshtein and optimal string alignment share the unshifted table from CreateTable, while
 * Damerau-Levenshtein builds its own table shifted by one with a sentinel border.
 * EZDamerauLevenshteinDistance only forwards to DamerauLevenshteinDistance.
 */
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 字符串的编辑距离及由它得出的相似度：相似度 = 1 - 距离 / 较长字符串的长度，范围0到1。
    /// 两个都为空时相似度为1，只有一个为空时为0。
    /// </summary>
    static class StringSimilar
    {
        /// <summary>
        /// 莱温斯坦编辑距离（插入、删除、替换）
        /// </summary>
        /// <param name="str1">字符串1</param>
        /// <param name="str2">字符串2</param>
        /// <param name="similar">相似度</param>
        /// <param name="isCaseSensitive">为false时采用ToLower()比较</param>
        /// <returns>编辑距离</returns>
        public static int LevenshteinDistance(string str1, string str2, out double similar, bool isCaseSensitive = false)
        {
            string a = Prepare(str1, isCaseSensitive);
            string b = Prepare(str2, isCaseSensitive);
            // Cell [i, j] holds the distance between the first i characters of a and the first j
            // characters of b.
            int[,] d = CreateTable(a.Length, b.Length);
            for (int i = 1; i <= a.Length; i++)
            {
                for (int j = 1; j <= b.Length; j++)
                {
                    int cost = a[i - 1] == b[j - 1] ? 0 : 1;
                    // This takes the cheapest of deleting, inserting or substituting the current
                    // character; "ab" against "ba" ends at 2 here, because a swap costs two
                    // substitutions.
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                }
            }
            return GetResult(d[a.Length, b.Length], a, b, out similar);
        }

        /// <summary>
        /// 最佳字符串匹配距离（Damerau-Levenshtein）：插入、删除、替换及任意两相邻字符的交换，
        /// 交换过的字符之间还可以再插入字符
        /// </summary>
        /// <param name="str1">字符串1</param>
        /// <param name="str2">字符串2</param>
        /// <param name="similar">相似度</param>
        /// <param name="isCaseSensitive">为false时采用ToLower()比较</param>
        /// <returns>编辑距离</returns>
        public static int DamerauLevenshteinDistance(string str1, string str2, out double similar, bool isCaseSensitive = false)
        {
            string a = Prepare(str1, isCaseSensitive);
            string b = Prepare(str2, isCaseSensitive);
            // Any real distance is at most the longer length, so this sum acts as infinity for
            // paths that start at the border.
            int maxDistance = a.Length + b.Length;
            // Row and column 0 hold maxDistance so that a transposition reaching before the start
            // is never the cheapest choice; the table proper starts at index 1.
            int[,] d = new int[a.Length + 2, b.Length + 2];
            d[0, 0] = maxDistance;
            for (int i = 0; i <= a.Length; i++)
            {
                d[i + 1, 0] = maxDistance;
                d[i + 1, 1] = i;
            }
            for (int j = 0; j <= b.Length; j++)
            {
                d[0, j + 1] = maxDistance;
                d[1, j + 1] = j;
            }
            // Last row of a in which each character was seen.
            Dictionary<char, int> lastRow = new Dictionary<char, int>();
            for (int i = 1; i <= a.Length; i++)
            {
                // Column of the latest match of a[i - 1] in this row so far, or 0 before any
                // match.
                int lastMatchColumn = 0;
                for (int j = 1; j <= b.Length; j++)
                {
                    int k = 0;
                    // TryGetValue leaves k at 0 when the character has not appeared in an earlier
                    // row, which points the swap term at the maxDistance border.
                    lastRow.TryGetValue(b[j - 1], out k);
                    int l = lastMatchColumn;
                    int cost = 1;
                    if (a[i - 1] == b[j - 1])
                    {
                        cost = 0;
                        lastMatchColumn = j;
                    }
                    // The last term reaches back to the cell before both swapped characters,
                    // deletes the i - k - 1 characters between them in a, pays 1 for the swap, and
                    // inserts the j - l - 1 characters between them in b. For "ab" against "ba" at
                    // i = 2, j = 2: k = 1, l = 1 and d[1, 1] = 0, so the term is 0 + 0 + 1 + 0 =
                    // 1.
                    d[i + 1, j + 1] = Math.Min(Math.Min(d[i, j] + cost, d[i + 1, j] + 1),
                        Math.Min(d[i, j + 1] + 1, d[k, l] + (i - k - 1) + 1 + (j - l - 1)));
                }
                lastRow[a[i - 1]] = i;
            }
            return GetResult(d[a.Length + 1, b.Length + 1], a, b, out similar);
        }

        /// <summary>
        /// 改进后的最佳字符串匹配距离：与 DamerauLevenshteinDistance 是同一个距离
        /// </summary>
        /// <param name="str1">字符串1</param>
        /// <param name="str2">字符串2</param>
        /// <param name="similar">相似度</param>
        /// <param name="isCaseSensitive">为false时采用ToLower()比较</param>
        /// <returns>编辑距离</returns>
        public static int EZDamerauLevenshteinDistance(string str1, string str2, out double similar, bool isCaseSensitive = false)
        {
            return DamerauLevenshteinDistance(str1, str2, out similar, isCaseSensitive);
        }

        /// <summary>
        /// 只允许相邻字符交换的距离（Optimal String Alignment）：交换过的字符不再参与其它编辑
        /// </summary>
        /// <param name="str1">字符串1</param>
        /// <param name="str2">字符串2</param>
        /// <param name="similar">相似度</param>
        /// <param name="isCaseSensitive">为false时采用ToLower()比较</param>
        /// <returns>编辑距离</returns>
        public static int OptimalStringAlignmentDistance(string str1, string str2, out double similar, bool isCaseSensitive = false)
        {
            string a = Prepare(str1, isCaseSensitive);
            string b = Prepare(str2, isCaseSensitive);
            int[,] d = CreateTable(a.Length, b.Length);
            for (int i = 1; i <= a.Length; i++)
            {
                for (int j = 1; j <= b.Length; j++)
                {
                    int cost = a[i - 1] == b[j - 1] ? 0 : 1;
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                    // A swap only extends d[i - 2, j - 2], so swapped characters are never edited
                    // again: "ca" against "abc" gives 3 here but 2 from
                    // DamerauLevenshteinDistance.
                    if (i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1])
                    {
                        d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + 1);
                    }
                }
            }
            return GetResult(d[a.Length, b.Length], a, b, out similar);
        }

        /// <summary>
        /// null 当作空串；不区分大小写时转为小写
        /// </summary>
        private static string Prepare(string str, bool isCaseSensitive)
        {
            if (str == null)
            {
                return string.Empty;
            }
            return isCaseSensitive ? str : str.ToLower();
        }

        /// <summary>
        /// 距离表：第0行、第0列是到空串的距离
        /// </summary>
        private static int[,] CreateTable(int lengthA, int lengthB)
        {
            int[,] d = new int[lengthA + 1, lengthB + 1];
            for (int i = 0; i <= lengthA; i++)
            {
                d[i, 0] = i;
            }
            for (int j = 0; j <= lengthB; j++)
            {
                d[0, j] = j;
            }
            return d;
        }

        /// <summary>
        /// 由距离得出相似度，返回距离
        /// </summary>
        private static int GetResult(int distance, string a, string b, out double similar)
        {
            int maxLength = Math.Max(a.Length, b.Length);
            // "kitten" against "sitting" has distance 3 and a longer length of 7, giving about
            // 0.571; with one string empty, the distance equals the other string's length, giving
            // 0.
            similar = maxLength == 0 ? 1D : 1D - (double)distance / maxLength;
            return distance;
        }
    }
}
