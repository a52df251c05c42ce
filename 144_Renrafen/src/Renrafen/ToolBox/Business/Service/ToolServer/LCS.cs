/*
 * Computes the longest common subsequence of two strings by dynamic programming and reports a
 * similarity ratio. GetLCS checks the inputs and optionally lowercases them. It then calls Initial
 * to copy each string into a char array shifted one place right, fills a length table over those
 * arrays and walks back from its last cell to rebuild the subsequence. The two arrays are instance
 * fields rewritten on each call, so an instance keeps the state of its last comparison.
 */
using System;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 最长公共子序列，获得两字符串最长公共子序列，和相似度。
    /// </summary>
    class LCS
    {
        /// <summary>
        /// A的分割字符数组
        /// </summary>
        char[] _charArrayX = null;

        /// <summary>
        /// B的分割字符数组
        /// </summary>
        char[] _charArrayY = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public LCS()
        {
        }
        /// <summary>
        /// 初始化，进行数据合法性检查
        /// </summary>
        /// <param name="sa"></param>
        /// <param name="sb"></param>
        private void Initial(string sa, string sb)
        {
            if (sa == null)
            {
                sa = string.Empty;
            }
            if (sb == null)
            {
                sb = string.Empty;
            }
            // Slot 0 holds a placeholder space so the string's characters sit at indexes
            // 1..Length, letting index 0 of the table stand for the empty prefix.
            this._charArrayX = new char[sa.Length + 1];
            this._charArrayX[0] = ' ';
            for (int i = 0; i < sa.Length; i++)
            {
                this._charArrayX[i + 1] = sa[i];
            }

            this._charArrayY = new char[sb.Length + 1];
            this._charArrayY[0] = ' ';
            for (int i = 0; i < sb.Length; i++)
            {
                this._charArrayY[i + 1] = sb[i];
            }
        }
        /// <summary>
        /// 返回两字符串的最长公共子序列
        /// </summary>
        /// <returns></returns>
        public string GetLCS(string sa, string sb, out double similar, bool isCaseSensitive)
        {
            similar = 0D;

            //字符串为空或者为Null
            if (string.IsNullOrEmpty(sa) && string.IsNullOrEmpty(sb))
            {
                // Two empty or null strings count as identical.
                similar = 1D;
                return string.Empty;
            }
            else if (string.IsNullOrEmpty(sa) || string.IsNullOrEmpty(sb))
            {
                similar = 0D;
                return string.Empty;
            }
            else if (sa.Length > 100 || sb.Length > 100)
            {
                // Inputs longer than 100 characters are not compared and count as fully
                // dissimilar.
                similar = 0D;
                return string.Empty;
            }

            string tempA, tempB;
            if(isCaseSensitive)
            { 
                tempA = sa;
                tempB = sb;
            }
            else
            {
                // ToLower follows the current culture's casing rules.
                tempA = sa.ToLower();
                tempB = sb.ToLower();
            }

            this.Initial(tempA, tempB);
            // The table is one larger than the arrays in each dimension. Row and column 0 stay
            // zero as the base case, and c[i,j] ends as the LCS length of the first i characters
            // of A and the first j of B.
            int[,] c = new int[this._charArrayX.Length + 1, this._charArrayY.Length + 1];
            for (int i = 1; i < this._charArrayX.Length; i++)
            {
                for (int j = 1; j < this._charArrayY.Length; j++)
                {
                    if (this._charArrayX[i] == this._charArrayY[j])
                    {
                        c[i, j] = c[i - 1, j - 1] + 1;
                    }
                    else
                    {
                        c[i, j] = Max(c[i - 1, j], c[i, j - 1]);
                    }
                }
            }

            string LCS = "";
            int k = this._charArrayX.Length - 1, p = this._charArrayY.Length - 1;
            while ((k >= 1) && (p >= 1))
            {
                if (this._charArrayX[k] == this._charArrayY[p])
                {
                    // The walk finds characters from the end backwards, so each match is
                    // prepended.
                    LCS = this._charArrayX[k] + LCS;
                    --k;
                    --p;
                }
                else
                {
                    // On a tie the walk steps left, and this choice decides which of several
                    // equal-length subsequences is returned.
                    if (c[k - 1, p] > c[k, p - 1])
                        //由C[k,p]回溯到C[k-1,p]是向上走了一步
                        --k;
                    else
                        //由C[k,p]回溯到C[k,p-1]是向左走了一步
                        --p;
                }
            }
            // Similarity is twice the common length over the total length, from 0 to 1. For
            // example, "abc" and "ac" give "ac" and 2*2/5 = 0.8.
            similar = 2D * LCS.Length / (tempA.Length + tempB.Length);
            return LCS;

        }
        /// <summary>
        /// 返回两数中的较大值
        /// </summary>
        /// <param name="m"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        private int Max(int m, int n)
        {
            return m > n ? m : n;
        }
    }
}
