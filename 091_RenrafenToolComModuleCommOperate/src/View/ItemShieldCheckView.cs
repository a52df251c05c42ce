/*
 * Modal dialog that lists, for a set of item ids, every image or description carrying the shield
 * mark, and can strip those marks. ShowItemShieldCheck stores the ids, fills the grid and blocks
 * in ShowDialog. The stored list is shared by BindShield and the remove handler, so it must be set
 * first. All data is read and written through ItemShieldCheckPresenter, and after removal the grid
 * is rebuilt from fresh reads, so it shows only what still carries a mark.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 图盾检查对话框：列出商品中带图盾标记的图片（主图 ismodify=1、售卖属性图片 url="1"）和描述中标记的内容
    /// （faultreason 中第二项为 1 的项），“去除图盾图片”把这些图片从商品中去掉并清除标记。
    /// </summary>
    public class ItemShieldCheckView : XtraForm, IItemShieldCheckView
    {
        private LabelControl lblMessage;
        private DataGridView dgvShield;
        private SimpleButton btnRemove;
        private SimpleButton btnClose;
        /// <summary>
        /// Set only by ShowItemShieldCheck; BindShield and btnRemove_Click both loop over it, and a
        /// foreach over null throws.
        /// </summary>
        private IList<int> _itemIdList;

        public ItemShieldCheckView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.dgvShield = new DataGridView();
            this.btnRemove = new SimpleButton();
            this.btnClose = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShield)).BeginInit();
            this.SuspendLayout();

            this.lblMessage.Location = new Point(15, 12);
            this.lblMessage.Size = new Size(560, 20);

            this.dgvShield.Location = new Point(15, 38);
            this.dgvShield.Size = new Size(560, 280);
            this.dgvShield.AllowUserToAddRows = false;
            this.dgvShield.AllowUserToDeleteRows = false;
            this.dgvShield.ReadOnly = true;
            this.dgvShield.RowHeadersVisible = false;
            this.dgvShield.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ItemId", HeaderText = "商品编号", Width = 80 });
            this.dgvShield.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Kind", HeaderText = "位置", Width = 100 });
            this.dgvShield.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Picture", HeaderText = "图片", Width = 370 });

            this.btnRemove.Location = new Point(385, 328);
            this.btnRemove.Size = new Size(100, 26);
            this.btnRemove.Text = "去除图盾图片";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);

            this.btnClose.Location = new Point(495, 328);
            this.btnClose.Size = new Size(80, 26);
            this.btnClose.Text = "关闭";
            this.btnClose.DialogResult = DialogResult.Cancel;

            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.dgvShield);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnClose);
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(590, 365);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "图盾检查";
            this.Name = "ItemShieldCheckView";
            ((System.ComponentModel.ISupportInitialize)(this.dgvShield)).EndInit();
            this.ResumeLayout(false);
        }

        #region IItemShieldCheckView 成员

        public IItemShieldCheckPresenter ItemShieldCheckPresenter { get; set; }

        /// <summary>
        /// 列出所给商品中带图盾标记的图片（模态）
        /// </summary>
        public void ShowItemShieldCheck(IList<int> onlinekeyList)
        {
            _itemIdList = onlinekeyList;
            this.Icon = ToolServer.ToolBoxIcon;
            BindShield();
            this.ShowDialog();
        }

        #endregion

        private void BindShield()
        {
            // Clearing first keeps a rebuild after removal from adding to the old rows.
            this.dgvShield.Rows.Clear();
            foreach (int itemId in _itemIdList)
            {
                IList<Sp_pictures> pictures = this.ItemShieldCheckPresenter.GetSpPicturesByItemId(itemId);
                if (pictures != null)
                {
                    foreach (Sp_pictures picture in pictures)
                    {
                        if (picture.Ismodify == 1)
                        {
                            this.dgvShield.Rows.Add(itemId, "主图", picture.Url);
                        }
                    }
                }
                IList<Sp_property> properties = this.ItemShieldCheckPresenter.GetSpPropertyLstById(itemId);
                if (properties != null)
                {
                    foreach (Sp_property property in properties)
                    {
                        // The removal handler drops the PicUrl test, so a marked sell property
                        // with no picture is cleared there even though it is never listed here.
                        if (property.Issellpro == 1 && property.Url == "1" && !string.IsNullOrEmpty(property.PicUrl))
                        {
                            this.dgvShield.Rows.Add(itemId, "属性：" + property.Name, property.PicUrl);
                        }
                    }
                }
                Sp_itemContent content = this.ItemShieldCheckPresenter.GetSpItemContentById(itemId);
                // Comparing the cleared text with the original tells whether any entry carries the
                // mark. A null or empty value comes back unchanged and adds no row. The
                // description row has no picture.
                if (content != null && ClearFaultReason(content.Faultreason) != content.Faultreason)
                {
                    this.dgvShield.Rows.Add(itemId, "描述", string.Empty);
                }
            }
            // The count covers every row; one item with two marked main images and a marked
            // description gives 3.
            this.lblMessage.Text = this.dgvShield.Rows.Count == 0 ? "没有带图盾的图片。" : string.Format("共有{0}处带图盾的图片，上传前需要去除。", this.dgvShield.Rows.Count);
            this.btnRemove.Enabled = this.dgvShield.Rows.Count > 0;
        }

        /// <summary>
        /// faultreason 中第二项为 1（图盾）的项改为 0，例如 "a,1;b,0" 变为 "a,0;b,0"
        /// </summary>
        private static string ClearFaultReason(string faultreason)
        {
            if (string.IsNullOrEmpty(faultreason))
            {
                return faultreason;
            }
            // Groups are split on '&', entries on ';' and fields on ','. Only a second field
            // exactly equal to "1" changes, and the other fields stay in place: "a,1;b,0&c,1,x"
            // becomes "a,0;b,0&c,0,x". Entries with a single field are left alone.
            string[] groups = faultreason.Split('&');
            for (int i = 0; i < groups.Length; i++)
            {
                string[] entries = groups[i].Split(';');
                for (int j = 0; j < entries.Length; j++)
                {
                    string[] fields = entries[j].Split(',');
                    if (fields.Length > 1 && fields[1] == "1")
                    {
                        fields[1] = "0";
                        entries[j] = string.Join(",", fields);
                    }
                }
                groups[i] = string.Join(";", entries);
            }
            return string.Join("&", groups);
        }

        /// <summary>
        /// 去掉带图盾的主图和属性图片，清除描述中的图盾标记
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (int itemId in _itemIdList)
            {
                IList<Sp_pictures> pictures = this.ItemShieldCheckPresenter.GetSpPicturesByItemId(itemId);
                if (pictures != null)
                {
                    List<Sp_pictures> changed = new List<Sp_pictures>();
                    foreach (Sp_pictures picture in pictures)
                    {
                        if (picture.Ismodify == 1)
                        {
                            // The Url and Localpath are cleared along with the flag, so the
                            // picture slot ends up empty instead of pointing at the marked file.
                            picture.Ismodify = 0;
                            picture.Url = string.Empty;
                            picture.Localpath = string.Empty;
                            changed.Add(picture);
                        }
                    }
                    // This runs whenever pictures is not null, with an empty list if nothing
                    // changed.
                    this.ItemShieldCheckPresenter.UpdateSpPicBySpPictureLst(changed);
                }
                IList<Sp_property> properties = this.ItemShieldCheckPresenter.GetSpPropertyLstById(itemId);
                if (properties != null)
                {
                    List<Sp_property> changed = new List<Sp_property>();
                    foreach (Sp_property property in properties)
                    {
                        if (property.Issellpro == 1 && property.Url == "1")
                        {
                            property.Url = "0";
                            property.PicUrl = string.Empty;
                            changed.Add(property);
                        }
                    }
                    this.ItemShieldCheckPresenter.UpdateSpProBySpProperLst(changed);
                }
                Sp_itemContent content = this.ItemShieldCheckPresenter.GetSpItemContentById(itemId);
                if (content != null && ClearFaultReason(content.Faultreason) != content.Faultreason)
                {
                    // The cleared text is computed again here and saved only when it differs, so
                    // items without a mark get no content write.
                    content.Faultreason = ClearFaultReason(content.Faultreason);
                    this.ItemShieldCheckPresenter.UpdateSpItemContent(content);
                }
            }
            // Rebuilding from new reads makes the label and button match what the presenter now
            // returns; once every mark is gone, the button is disabled.
            BindShield();
        }
    }
}
