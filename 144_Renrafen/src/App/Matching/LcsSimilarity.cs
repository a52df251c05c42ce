  /*
   * Measures how alike two strings are by their longest common subsequence: characters in the same
   * order but not necessarily adjacent. ComputeSimilarity screens empty and over-long input and
   * optionally lowercases both strings. BuildCharArrays then copies them into instance arrays
   * behind a padding slot, and the method fills a dynamic-programming table and walks it back to
   * recover one common subsequence. It reports 2 × that length ÷ the sum of both lengths. Because
   * the arrays live on the instance, calls on one object must not overlap.
   */
  using System;
using System.Linq;

namespace App.Matching
{
    /// <summary>
    /// 最长公共子字符串长度获取；

    /// </summary>
    internal class LcsSimilarity
    {
        private char[] m_targetChars;

        private char[] m_fromChars;

        /// <summary>
        /// 构造
        /// </summary>
        public LcsSimilarity()
        {
            m_targetChars = null;
            m_fromChars = null;
        }

        private void BuildCharArrays(string targetValue,string fromValue)
        { // 数组增加一个字符 0;

            if (targetValue == null)
            {
                targetValue = string.Empty;
            }

            if (fromValue == null)
            {
                fromValue = string.Empty;
            }


            // Slot 0 holds a space that is never compared, so text index j sits at array index j+1
            // and the table's row 0 and column 0 stay zero.
            m_targetChars = new char[targetValue.Length + 1];

            m_targetChars[0] = ' ';

            int j = 0;

            for (; j < targetValue.Length; j++)
            {
                m_targetChars[j + 1] = targetValue[j];
            }

            m_fromChars = new char[fromValue.Length + 1];

            m_fromChars[0] = ' ';
            j = 0;
            for (; j < fromValue.Length;j++)
            {
                m_fromChars[j + 1] = fromValue[j];
            }

        }

        /// <summary>
        /// 获取目标字符串与源字符串的相似度；
        /// </summary>
        /// <param name="targetValue"></param>
        /// <param name="fromValue"></param>
        /// <param name="blocEqualsIncludeCase"></param>
        /// <returns></returns>
        public string ComputeSimilarity(string targetValue, string fromValue,out double p_factor,bool blocEqualsIncludeCase)
        {
            p_factor = 0d; ;

            // Two empty inputs count as identical (factor 1); exactly one empty input gives 0;
            // either input longer than 100 characters gives 0 without building the table.
            if (string.IsNullOrEmpty(targetValue) && string.IsNullOrEmpty(fromValue))
            {
                p_factor = 1d;
                return string.Empty;
            }
            else if (string.IsNullOrEmpty(targetValue) || string.IsNullOrEmpty(fromValue))
            {
                p_factor = 0d;
                return string.Empty;

            }
            else if (targetValue.Length > 100 || fromValue.Length > 100)
            {
                p_factor = 0d;
                return string.Empty;
            }

            string target;
            string from;

            if (blocEqualsIncludeCase)
            {
                target = targetValue;
                from = fromValue;
            }
            else
            {
                target = targetValue.ToLower();
                from = fromValue.ToLower();

            }


            BuildCharArrays(target,from);

            // Cell [j,i] holds the subsequence length for the first j target characters and the
            // first i source characters.
            int[,] matrix = new int[m_targetChars.Length + 1, m_fromChars.Length + 1];

            int j = 1;

            int intIndex;
            for (; j < m_targetChars.Length; j++)
            {
                intIndex = 1;
                for (; intIndex < m_fromChars.Length; intIndex++)
                {
                    if (m_targetChars[j] == m_fromChars[intIndex])
                    {
                        matrix[j, intIndex] = matrix[j - 1, intIndex - 1] + 1;
                    }
                    else
                    {
                        matrix[j, intIndex] = Max(matrix[j - 1, intIndex], matrix[j, intIndex - 1]);
                    }
                }
            }

            string str = "";
            int num = m_targetChars.Length - 1;
            int num2 = m_fromChars.Length - 1;
            // Walks back from the bottom-right cell, prepending matched characters; on a tie it
            // steps the source index. Example, "abc" vs "abd": c≠d and both neighbours hold 2, so
            // num2 drops; c≠b and 2>1, so num drops; then b and a match, giving "ab".
            while (!(num < 1) && !(num2 < 1))
            {
                if (m_targetChars[num] == m_fromChars[num2])
                {
                    str = m_targetChars[num] + str;
                    num--;
                    num2--;
                }
                else if (matrix[num - 1, num2] > matrix[num, num2 - 1])
                {
                    num--;
                }
                else
                {
                    num2--;
                }
            }

            // For "ab" out of 3+3 characters this is 2×2/6 ≈ 0.667; identical strings give 1.
            p_factor = 2.0 * str.Length / (target.Length + from.Length);

            return str;
        }

        private int Max(int first, int second)
        {
            if (first > second)
            {
                return first;
            }
            return second;
        }

    }

}
