namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 名称/值对象（下拉框等列表的项）
    /// </summary>
    public class Bean
    {
        /// <summary>
        /// 构造空对象
        /// </summary>
        public Bean()
        {
        }

        /// <summary>
        /// 构造名称/值对象
        /// </summary>
        /// <param name="name">显示的名称</param>
        /// <param name="value">值</param>
        public Bean(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// 显示的名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 列表中显示名称
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
