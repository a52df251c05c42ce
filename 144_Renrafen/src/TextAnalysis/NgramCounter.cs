/*
 * Counts the character n-grams of a short string for lengths between min and max. When there are
 * at least two space-separated words, ExtractNgrams first gives each whole word a fixed count of
 * 3, skipping words that IsSpecWord flags. It then reduces the input to its ASCII letters and
 * digits with GetSelectCharacter. IterateCalc adds one for every occurrence of every substring of
 * allowed length. Because the reduction joins the words, n-grams can span word boundaries.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TextAnalysis
{
    static class NgramCounter
    {

        /// <summary>
        /// 分词类
        /// </summary>
        /// <param name="input">待分词的字符串</param>
        /// <param name="min">分词后单个长度的最短值</param>
        /// <param name="max">分词后单个长度的最大值</param>
        /// <returns>分词Dictionary</returns>
        public static Dictionary<string, int> ExtractNgrams(string input, int min, int max)
        {
            Dictionary<string, int> strDic = new Dictionary<string, int>();
            // Empty, null or over-100-character input yields an empty dictionary, and the cap also
            // bounds IterateCalc's recursion depth.
            if (String.IsNullOrEmpty(input) || input.Length > 100)//如果字符串长度大于100 返回空值
            {
                return strDic;
            }

            String origInput = input;//待针对整个字符串的分词
            //整个字符串按空格分开后的切割
            string[] originalWords = origInput.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);//先把string分割为strin[]
            Dictionary<string, string> originalWordDic = new Dictionary<string, string>();

            if (originalWords != null && originalWords.Length > 1)
            {
                //判断分割开来的字符中是否包含特符或者敏感词
                for (int i = 0; i < originalWords.Length; i++)
                {
                    if (IsSpecWord(originalWords[i]))//判断是否含有特殊字符
                    {
                        continue;
                    }

                    originalWordDic[originalWords[i]] = originalWords[i];
                    if (originalWords[i].Length >= min && originalWords[i].Length <= max)
                    {

                        // The count is assigned, not added, so a repeated word still scores 3
                        // before IterateCalc runs. Example with min=max=2 and input "ab cd": "ab"
                        // and "cd" get 3 here, then the substrings of "abcd" raise them to 4 each
                        // and add "bc" with 1.
                        strDic[originalWords[i]] = 3;

                    }
                }
            }
            input = GetSelectCharacter(input);//获取这个字符串下面所有的由字母和数字组成的字符串
            IterateCalc(input, strDic, min, max);
            return strDic;
        }
        #region 过滤关键词
        /// <summary>
        /// 判断单个分词内是否存在敏感词汇
        /// </summary>
        /// <param name="inputWord"></param>
        /// <returns></returns>
        private static bool IsSpecWord(string inputWord)
        {
            if (string.IsNullOrEmpty(inputWord))
            {
                return false;
            }

            // Matches any UTF-16 surrogate pair, meaning any character outside the Basic
            // Multilingual Plane, such as most emoji.
            string emojiRegexStr = "[\uD800-\uDBFF][\uDC00-\uDFFF]";//其他符号
            Regex regex = new Regex(emojiRegexStr);
            bool isMatch = regex.IsMatch(inputWord);
            if (isMatch)
            {
                return true;
            }



            if (inputWord.IndexOf("%") >= 0 || inputWord.IndexOf("\'") >= 0)
            {
                return true;
            }

            return false;
        }
        #endregion

        private static string GetSelectCharacter(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }
            Regex parttern = new Regex("[a-zA-Z0-9]+");
            MatchCollection matches = parttern.Matches(input, 0);
            if (matches.Count <= 0)
            {
                return string.Empty;
            }
            string select = string.Empty;
            for (int i = 0; i < matches.Count; i++)
            {
                // Runs are joined with no separator, so "ab-12 cd" becomes "ab12cd".
                select += matches[i].Value;
            }
            return select;
        }

        /// <summary>
        /// 迭代 短词
        /// </summary>
        /// <param name="str1">分割后的短词</param>
        /// <param name="strDic">短词保存列表</param>
        /// <param name="min">短词小长度</param>
        /// <param name="max">短词大长度</param>
        private static void IterateCalc(string str1, Dictionary<string, int> strDic, int min, int max)
        {
            if (string.IsNullOrEmpty(str1) || strDic == null)
            {
                return;
            }
            string keyinShopWord = string.Empty;
            int subStringLength = 0;      //当前子字符串长度
            for (int i1 = 1; i1 <= str1.Length; i1++)
            {
                // Each call counts every prefix of str1 whose length is allowed. Recursing on str1
                // minus its first character then covers every start position, so each substring
                // occurrence is counted once.
                keyinShopWord = str1.Substring(0, i1);
                subStringLength = keyinShopWord.Length;
                if (subStringLength < min || subStringLength > max)
                {
                    continue;
                }
                int iCount = 1;
                if (strDic.ContainsKey(keyinShopWord))
                {
                    iCount = strDic[keyinShopWord];
                    ++iCount;

                }
                strDic[keyinShopWord] = iCount;
            }
            // Recursion stops at a one-character string, so the depth equals the filtered length,
            // at most 100.
            if (str1.Length > 1)
            {
                //去除首字符后，得到新的字符，进行迭代
                string remainstr1 = str1.Substring(1);
                IterateCalc(remainstr1, strDic, min, max);
            }

        }
    }
}
