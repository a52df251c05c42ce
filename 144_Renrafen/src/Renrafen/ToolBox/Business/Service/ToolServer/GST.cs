namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 贪婪串匹配（Greedy String Tiling）相似度：与 Text.Similarity.StringTilingComparer 是同一个算法，
    /// 这里用类目、属性转换所用的名字。
    /// </summary>
    class GST : Text.Similarity.StringTilingComparer
    {
        /// <summary>
        /// 获得两个字符串的相似度
        /// </summary>
        /// <param name="str1">字符串1</param>
        /// <param name="str2">字符串2</param>
        /// <param name="matchCase">为true时直接比较，为false时采用ToLower()比较</param>
        /// <param name="minLength">子字符串最小长度</param>
        /// <param name="sameStrings">相同的子字符串</param>
        /// <returns>相似度，0到1</returns>
        public double CalSimilarity(string str1, string str2, bool matchCase, int minLength, out string[] sameStrings)
        {
            return this.GetSimilarity(str1, str2, matchCase, minLength, out sameStrings);
        }
    }
}
