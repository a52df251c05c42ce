/*
 * Holds one key and value pair as plain strings; the two-argument constructor sets both, while the
 * empty one leaves both null until assigned.
 */
namespace Renrafen.ApiClient
{
    public class BaseField
    {
        /// <summary>
        /// 键
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }

        public BaseField(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }

        public BaseField()
        {

        }
    }

}
