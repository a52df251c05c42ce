/*
 * Dialog that checks a new template's name, size in millimetres and optional background image,
 * then builds and saves it. On OK, the name is compared with every stored template. The image is
 * copied under the program folder, and GetProgramData builds the print program string from the
 * fixed sender and receiver items. InsertTemplate then returns the new Id. The caller reads the
 * saved entity from Template after an OK result; cancel sets it to null. The presenter is fetched
 * on first use and reused after that.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CaiNiaoPrint;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Print.View
{
    /// <summary>
    /// 新增快递单模板：名称、纸张大小和背景图片；模板带上发件人和收件人的打印项，
    /// 订单打印项在模板设置中勾选
    /// </summary>
    public partial class AddTemplateView : XtraForm
    {
        /// <summary>
        /// 发件人和收件人的打印项：名称、上边距、左边距、宽、高、显示文字
        /// </summary>
        private static readonly object[][] _printItems = new object[][]
        {
            new object[] { "dy_senderName", 40, 60, 120, 20, "发件人" },
            new object[] { "dy_senderTel", 40, 190, 150, 20, "发件人电话" },
            new object[] { "dy_senderCompanyName", 65, 60, 280, 20, "发件人公司" },
            new object[] { "dy_senderAddress", 90, 60, 280, 40, "发件人地址" },
            new object[] { "dy_senderPostCode", 135, 240, 100, 20, "发件人邮编" },
            new object[] { "dy_receiverName", 40, 420, 120, 20, "收件人" },
            new object[] { "dy_receiverTel", 40, 550, 150, 20, "收件人电话" },
            new object[] { "dy_destinat", 65, 420, 280, 20, "目的地" },
            new object[] { "dy_receiverAddress", 90, 420, 280, 40, "收件人地址" },
            new object[] { "dy_receiverPostCode", 135, 600, 100, 20, "收件人邮编" }
        };

        /// <summary>
        /// Cache for the DataOperatePresenter property; stays null until the first access.
        /// </summary>
        private IDataOperatePresenter _dataOperatePresenter;

        public AddTemplateView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 新增的模板（已保存，带Id），取消时为null
        /// </summary>
        public Dy_Template Template { get; private set; }

        /// <summary>
        /// Resolved through ObjectGetter on first access and cached, so later clicks reuse the same
        /// presenter instance.
        /// </summary>
        public IDataOperatePresenter DataOperatePresenter
        {
            get
            {
                if (_dataOperatePresenter == null)
                {
                    _dataOperatePresenter = ObjectGetter.GetPresenter<IDataOperatePresenter>();
                }
                return _dataOperatePresenter;
            }
        }

        #region 私有方法
        /// <summary>
        /// 模板的打印程序：发件人和收件人的打印项
        /// </summary>
        private string GetProgramData(int width, int height)
        {
            CaiNiaoPrintX caiNiaoPrint = new CaiNiaoPrintX();
            // The page starts at the origin and spans the template's full size. For example, width
            // 230 and height 127 give "230mm" by "127mm".
            caiNiaoPrint.PRINT_INITA("0mm", "0mm", width + "mm", height + "mm", "快递单打印");
            foreach (object[] item in _printItems)
            {
                // Each row supplies name, top, left, width, height and text in that order, so
                // reordering a row's columns moves the item. The name is also the key for the
                // style call below.
                caiNiaoPrint.ADD_PRINT_TEXTA((string)item[0], item[1], item[2], item[3], item[4], (string)item[5]);
                // The destination item prints at font size 11 and every other item at 9.
                caiNiaoPrint.SET_PRINT_STYLEA(item[0], "FontSize", (string)item[0] == "dy_destinat" ? 11 : 9);
            }
            // Read only after every item has been added, so the returned program contains all ten
            // items.
            return caiNiaoPrint.GET_VALUE("CustomProgramData", 0).ToString();
        }

        /// <summary>
        /// 背景图片复制到程序目录的PrintTemplate下，返回相对程序目录的路径
        /// </summary>
        private string CopyBackImage(string fileName)
        {
            // If no image was chosen, the stored path is empty and nothing is copied.
            if (string.IsNullOrEmpty(fileName))
            {
                return string.Empty;
            }
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintTemplate");
            Directory.CreateDirectory(folder);
            // A new GUID name keeps images with the same file name from colliding at the target.
            // Only the source extension is kept.
            string name = Guid.NewGuid().ToString("N") + Path.GetExtension(fileName);
            File.Copy(fileName, Path.Combine(folder, name));
            // The value is relative, so it does not include the program directory.
            return Path.Combine("PrintTemplate", name);
        }
        #endregion

        #region 事件
        private void butBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "图片文件(*.jpg,*.png,*.bmp)|*.jpg;*.jpeg;*.png;*.bmp";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtImage.Text = dialog.FileName;
            }
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            string templateName = txtTemplateName.Text.Trim();
            // Width and height go through DataConvert.ToInt; any result that is not positive is
            // rejected below.
            int width = DataConvert.ToInt(txtWidth.Text.Trim());
            int height = DataConvert.ToInt(txtHeight.Text.Trim());
            if (string.IsNullOrEmpty(templateName))
            {
                XtraMessageBox.Show("请输入模板名称！");
                return;
            }
            if (width <= 0 || height <= 0)
            {
                XtraMessageBox.Show("请输入模板的宽度和高度（毫米）！");
                return;
            }
            // A null list counts as no templates, so any name passes the duplicate check.
            IList<Dy_Template> templateList = DataOperatePresenter.GetTemplateList() ?? new List<Dy_Template>();
            foreach (Dy_Template item in templateList)
            {
                // 模板设置按名称找模板，名称不可重复
                if (item.Templatename == templateName)
                {
                    XtraMessageBox.Show("模板名称已存在！");
                    return;
                }
            }
            // The image is optional; only a path that is not empty has to exist.
            if (!string.IsNullOrEmpty(txtImage.Text.Trim()) && !File.Exists(txtImage.Text.Trim()))
            {
                XtraMessageBox.Show("背景图片不存在！");
                return;
            }
            Dy_Template template = new Dy_Template();
            template.Templatename = templateName;
            template.Width = width;
            template.Height = height;
            template.Horizontaloff = 0;
            template.Verticaloff = 0;
            template.Isformula = false;
            // The copy runs only after every check has passed, so rejected input never leaves a
            // file in PrintTemplate.
            template.Imagepath = CopyBackImage(txtImage.Text.Trim());
            // Uses the same millimetre size that was stored on the template.
            template.Cnprintencryptionstring = GetProgramData(width, height);
            template.Moditytime = DateTime.Now;
            // 模板设置只允许更名、删除IsSystemTemplate为true的模板，用户新增的模板可以更名、删除
            template.IsSystemTemplate = true;
            // The Id from the insert is written back, so the caller receives a template that is
            // already saved.
            template.Id = DataOperatePresenter.InsertTemplate(template);
            this.Template = template;
            // Setting DialogResult closes the modal dialog and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            // Cleared so the caller never sees a template after cancelling.
            this.Template = null;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
