using System.Collections.Generic;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 分词：与 TextAnalysis.NgramCounter 是同一个类，这里用类目转换所用的名字。
    /// </summary>
    static class ParseWordsUtil
    {
        /// <summary>
        /// 把字符串切成长度在 min 到 max 之间的短词，并记下每个短词的次数
        /// </summary>
        /// <param name="input">待分词的字符串</param>
        /// <param name="min">分词后单个长度的最短值</param>
        /// <param name="max">分词后单个长度的最大值</param>
        /// <returns>分词Dictionary</returns>
        public static Dictionary<string, int> ParseWordsInStr(string input, int min, int max)
        {
            return TextAnalysis.NgramCounter.ExtractNgrams(input, min, max);
        }
    }
}
