/*
 * A one-row control that pairs a label with a text box holding an item address; Url reads the box
 * trimmed and writes it unchanged.
 */
using System;
using System.Windows.Forms;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    /// <summary>
    /// 商品地址
    /// </summary>
    public partial class ItemUrlView : UserControl
    {
        #region 属性
        /// <summary>
        /// 商品地址
        /// </summary>
        public string Url
        {
            get
            {
                // Trimming on read means a value set with surrounding spaces comes back without
                // them.
                return txtUrl.Text.Trim();
            }
            set
            {
                txtUrl.Text = value;
            }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemUrlView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemUrlView(int index)
        {
            // InitializeComponent must run first because it creates lblUrl; setting the text
            // before it would throw.
            InitializeComponent();
            // The index is appended with no separator, so index 2 shows the label text followed by
            // 2.
            lblUrl.Text = "商品地址" + index;
        }
        #endregion
    }
}
