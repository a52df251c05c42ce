using System.Drawing;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 带图片的名称/值对象
    /// </summary>
    public class BeanWithImg : Bean
    {
        /// <summary>
        /// 构造空对象
        /// </summary>
        public BeanWithImg()
        {
        }

        /// <summary>
        /// 构造带图片的名称/值对象
        /// </summary>
        /// <param name="name">显示的名称</param>
        /// <param name="value">值</param>
        /// <param name="img">图片</param>
        public BeanWithImg(string name, string value, Image img)
            : base(name, value)
        {
            this.Img = img;
        }

        /// <summary>
        /// 图片
        /// </summary>
        public Image Img { get; set; }
    }
}
