/*
 * Scores how alike two short strings are by greedy string tiling. GetSimilarity lowercases both
 * strings if asked, then calls FindMatches. FindMatches repeatedly finds the longest common runs
 * not yet covered in either string, marks their characters and records them as TileMatch tiles in
 * the matches list. JoinMatches rebuilds the tile texts from the first string, and the score is
 * twice their total length over the two strings' combined length. The matches and candidates lists
 * are instance fields reused by every call, so FindMatches must run before JoinMatches within each
 * comparison.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;

namespace Text.Similarity
{
    /// <summary>
    /// 字符串处理的实用常用方法
    /// </summary>
    class StringTilingComparer
    {
        /// <summary>
        /// Shortest run that can count as a tile. GetSimilarity overwrites it from its minLength
        /// argument before every comparison.
        /// </summary>
        private int minMatchLength;
        /// <summary>
        /// Tiles accepted by the latest FindMatches call, in the order they were marked.
        /// JoinMatches reads them.
        /// </summary>
        ArrayList matches;
        /// <summary>
        /// Scratch list holding the longest unmarked runs found during the current pass.
        /// </summary>
        ArrayList candidates;
        private void FindMatches(string first, string second)
        {
            int maxLength = 0, length = 0;
            int firstLength = first.Length, secondLength = second.Length;
            matches.Clear();
            candidates.Clear();
            // A value of 1 marks a character already covered by a tile. A covered character can
            // neither start nor extend a new run.
            int[] firstMarked = new int[firstLength];
            int[] secondMarked = new int[secondLength];
            for (int i = 0; i < firstLength; i++)
                firstMarked[i] = 0;
            for (int j = 0; j < secondLength; j++)
                secondMarked[j] = 0;

            // Each pass collects the longest runs of at least minMatchLength. A pass that finds
            // nothing longer than minMatchLength still places the runs of exactly that length, and
            // then the loop ends. Because marking only removes characters, later passes never find
            // longer runs than earlier ones.
            do
            {
                candidates.Clear();
                maxLength = minMatchLength;
                for (int i = 0; i < firstLength; i++)
                {
                    if (firstMarked[i] == 1) continue;

                    for (int j = 0; j < secondLength; j++)
                    {
                        if (secondMarked[j] == 1) continue;

                        length = 0;
                        while ((i + length < firstLength && j + length < secondLength)
                            && first[i + length] == second[j + length]
                            && firstMarked[i + length] != 1
                            && secondMarked[j + length] != 1)
                        {
                            length++;
                        }

                        // Runs shorter than the current best are dropped. Ties are kept so that
                        // several equal-length tiles can be placed in one pass, and a longer run
                        // restarts the list.
                        if (length == maxLength)
                        {
                            candidates.Add(new TileMatch(i, j, length));
                        }
                        else if (length > maxLength)
                        {
                            candidates.Clear();
                            candidates.Add(new TileMatch(i, j, length));
                            maxLength = length;
                        }
                    }
                }
                // Candidates from one pass can overlap. For example, "aa" against "aaa" gives runs
                // at second-string positions 0 and 1. The first one placed marks its characters,
                // and the later candidate touching them is skipped.
                foreach (TileMatch match in candidates)
                {
                    int firstStart = match.GetFirstStart();
                    int secondStart = match.GetSecondStart();
                    int matchLength = match.GetLength();

                    bool occluded = false;
                    for (int k = 0; k < matchLength && !occluded; k++)
                        occluded = firstMarked[firstStart + k] == 1 || secondMarked[secondStart + k] == 1;
                    if (occluded) continue;

                    for (int k = 0; k < matchLength; k++)
                    {
                        firstMarked[firstStart + k] = 1;
                        secondMarked[secondStart + k] = 1;
                    }
                    matches.Add(match);
                }
            } while (maxLength != minMatchLength);
        }

        /// <summary>
        /// Copies each tile's characters out of the given string, each followed by a separator from
        /// the string table, so the result holds one segment per tile.
        /// </summary>
        private string JoinMatches(string source)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (TileMatch match in matches)
            {
                int start = match.GetFirstStart();
                int length = match.GetLength();
                for (int i = 0; i < length; i++)
                {
                    builder.Append(source[start + i]);
                }
                builder.Append(Resources2.StringTable.GetText2(39088)); // 分隔符
            }
            return builder.ToString();
        }

        /// <summary>
        /// 获得两个字符串的相识度
        /// </summary>
        /// <param name="str1">字符串1</param>
        /// <param name="str2">字符串2</param>
        /// <param name="matchCase">为true时直接比较，为false时采用ToLower()比较</param>
        /// <param name="minLength">子字符串最小长度</param>
        /// <param name="sameStrings">相同的子字符串</param>
        /// <returns>返回计算后的相识度</returns>
        public double GetSimilarity(string str1, string str2, bool matchCase, int minLength, out string[] sameStrings)
        {
            // Assigned before any early return so the out parameter is always set. The empty-input
            // and over-length cases return with it still empty.
            sameStrings = new string[] { };
            // 两个都为空的时候，直接返回1
            if (string.IsNullOrEmpty(str1) && string.IsNullOrEmpty(str2))
                return 1;
            // 其中一个为空的时候，结果为 0
            if (string.IsNullOrEmpty(str1) || string.IsNullOrEmpty(str2))
                return 0;

            // 超长的字符串不做处理
            if (str1.Length > 100 || str2.Length > 100)
                return 0;

            // A zero or negative minimum falls back to 2, the same default the constructor uses.
            if (minLength <= 0)
            {
                minLength = 2;
            }
            // 最小的相同子字符串长度
            minMatchLength = minLength;
            string src, des;
            if (matchCase)
            {
                src = str1;
                des = str2;
            }
            else
            {
                // In case-insensitive mode both strings are lowercased, and src is also the string
                // the tile texts are cut from.
                src = str1.ToLower();
                des = str2.ToLower();
            }
            //对比函数，结果保存到list中
            FindMatches(src, des);
            // 累加相同子字符串总长度
            int iSamlen = 0;
            // 相同的子字符串
            string[] parts = JoinMatches(src).Split(new char[] { '\t' });
            sameStrings = parts;
            // The joined text is split on tab characters and each part's length is added to the
            // covered total. With minLength 2, "abcd" against "abxcd" yields the tiles "ab" and
            // "cd" in a single pass. If the parts total 4 characters, the score is 2*4/(4+5),
            // about 0.89.
            foreach (string tem in parts)
            {
                iSamlen += tem.Length;
            }

            // 返回结果
            return 2.0 * iSamlen / (src.Length + des.Length);
        }

        public StringTilingComparer()
        {
            minMatchLength = 2; //默认大于1的最小整数
            matches = new ArrayList();
            candidates = new ArrayList();
        }
        /// <summary>
        /// 相同子字符串类
        /// </summary>
        private class TileMatch
        {
            // 开始比较的字符串坐标位置
            private int firstStart;
            private int secondStart;
            private int length;
            /// <summary>
            /// Holds one tile: its start in the first string, its start in the second string, and
            /// its length.
            /// </summary>
            public TileMatch(int firstStart, int secondStart, int length)
            {
                this.firstStart = firstStart;
                this.secondStart = secondStart;
                this.length = length;
            }
            public int GetFirstStart() { return firstStart; }
            public int GetSecondStart() { return secondStart; }
            public int GetLength() { return length; }
        }
    }
}
