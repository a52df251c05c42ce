/*
 * Collects validation messages per check item, joining repeats for the same item and remembering
 * the order in which items first appeared. It then hands them back either as a fresh dictionary or
 * as one joined string.
 */
using System.Collections.Generic;
using System.Text;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 商品数据检测结果：按检测项（枚举）记录提示信息
    /// </summary>
    /// <typeparam name="T">检测项枚举，如ValidatorTaobaoEnum、ValidatorPaipaiEnum、ValidatorAlibabaEnum</typeparam>
    public class ValidatorMessage<T>
    {
        /// <summary>
        /// 检测项 -> 提示信息（按加入的先后顺序）
        /// </summary>
        private Dictionary<T, string> resultDic = new Dictionary<T, string>();

        /// <summary>
        /// 检测项的先后顺序
        /// </summary>
        private List<T> keyList = new List<T>();

        /// <summary>
        /// 增加一条提示信息；同一检测项的多条信息连在一起
        /// </summary>
        /// <param name="validatorEnum">检测项</param>
        /// <param name="message">提示信息</param>
        public void AddMessage(T validatorEnum, string message)
        {
            // A later message for an existing item is appended after a full-width semicolon and
            // keeps the item's first position; only a new item is added to keyList. Example:
            // adding A x, then B y, then A z gives GetResultMessage x；z；y.
            if (resultDic.ContainsKey(validatorEnum))
            {
                resultDic[validatorEnum] = resultDic[validatorEnum] + "；" + message;
            }
            else
            {
                resultDic[validatorEnum] = message;
                keyList.Add(validatorEnum);
            }
        }

        /// <summary>
        /// 获得检测结果：检测项 -> 提示信息；没有问题时为空字典
        /// </summary>
        /// <returns></returns>
        public Dictionary<T, string> GetResult()
        {
            // A new dictionary is built on each call, so callers can change it without touching
            // the stored messages.
            Dictionary<T, string> result = new Dictionary<T, string>();
            foreach (T key in keyList)
            {
                result[key] = resultDic[key];
            }
            return result;
        }

        /// <summary>
        /// 获得全部提示信息连成的文字；没有问题时为空字符串
        /// </summary>
        /// <returns></returns>
        public string GetResultMessage()
        {
            StringBuilder sb = new StringBuilder();
            foreach (T key in keyList)
            {
                if (sb.Length > 0)
                {
                    sb.Append("；");
                }
                sb.Append(resultDic[key]);
            }
            return sb.ToString();
        }
    }
}
