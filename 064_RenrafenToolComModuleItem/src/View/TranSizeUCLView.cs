/*
 * Lets the user map each locally stored size value of an item to a size of the new system. On Load
 * it fetches the old values through TranPaipaiSellPropPresenter, makes a field-by-field copy of
 * each, shows the originals as wrapped labels in oldSizePanel, and adds one label plus one combo
 * per value in comparePanel. Each combo's Tag holds the copy at the same position, and the change
 * handler writes the chosen size into that copy, so oldSizeList keeps its values. Check validates
 * the choices and GetNewSizeEntityList returns the edited copies in row order.
 * TranPaipaiSellPropPresenter must be set before Load, since Load calls it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.Item.View
{
    public partial class TranSizeUCLView : XtraUserControl, ITransSizeUCLView, IViewBase
    {
        /// <summary>
        /// Values as read from the presenter; they are never edited, so callers can compare them
        /// with the edited copies.
        /// </summary>
        private IList<Sp_customPropertyValue> oldSizeList = null;

        /// <summary>
        /// Copies of oldSizeList in the same order; index i here belongs to index i there, and only
        /// these are changed by the combos.
        /// </summary>
        private IList<Sp_customPropertyValue> newSizeList = null;

        /// <summary>
        /// Sizes of the new system offered in every combo, after a placeholder entry.
        /// </summary>
        private IList<Sys_sysPropertyValue> newProductSizeList = null;
        /// <summary>
        /// 旧版发布商品Id
        /// </summary>
        public int itemId { get; set; }
        /// <summary>
        /// 属性编辑界面
        /// </summary>
        public ITranPaipaiSellPropPresenter TranPaipaiSellPropPresenter { get; set; }

        /// <summary>
        /// Row counter for the wrapped labels in oldSizePanel; it starts at 1 because the first
        /// labels share the row of lblOldSize.
        /// </summary>
        private int sizeRowNumber = 1;//原始属性行数

        /// <summary>
        /// Incremented before each row is laid out, so the first mapping row sees 2, which is why
        /// the position formula subtracts 2.
        /// </summary>
        private int newSizeRowNumber = 1;//自定义属性行数

        public TranSizeUCLView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化在oldSize中加入原商品的属性,在newSize中加入原商品的属性,以及和新系统相纪的属性
        /// </summary>
        private void TranSizeUCLView_Load(object sender, System.EventArgs e)
        {
            //获取本地已有的尺码属性
            oldSizeList = GetOldSizePropList(this.itemId);

            //新数据为本地的原始数据的备份集,后面改变时改的是备份数据的值,不影响原始值
            newSizeList = new List<Sp_customPropertyValue>();

            // All copies are made before any combo is built, because AddOldToNewSize looks up the
            // copy by the entity's index.
            foreach (Sp_customPropertyValue entity in oldSizeList)
            {
                newSizeList.Add(this.CopySizeEntity(entity));
            }

            // Builds both views in list order, so label order, combo order and list order agree.
            foreach (Sp_customPropertyValue entity in oldSizeList)
            {
                AddOldSizeLabel(entity);

                this.AddOldToNewSize(entity, this.itemId);
            }

            //是否显示滚动条
            if (oldSizeList.Count > 0)
            {
                // The guard above keeps these lookups off empty panels. The last control added is
                // the newest and lowest label, so the scroll bar is shown only if it reaches past
                // the panel bottom.
                Label oldLabel = this.oldSizePanel.Controls[this.oldSizePanel.Controls.Count - 1] as Label;
                if (oldLabel.Location.Y + oldLabel.Height > this.oldSizePanel.Height)
                {
                    this.oldSizePanel.VerticalScroll.Visible = true;
                }
                else
                {
                    this.oldSizePanel.VerticalScroll.Visible = false;
                }

                // Each row adds a label and then a combo, so the last control is the bottom combo.
                Control newCombobox = this.comparePanel.Controls[this.comparePanel.Controls.Count - 1];
                if (newCombobox.Location.Y + newCombobox.Height > this.comparePanel.Height)
                {
                    this.comparePanel.VerticalScroll.Visible = true;
                    this.comparePanel.VerticalScroll.Enabled = true;
                }
                else
                {
                    this.comparePanel.VerticalScroll.Visible = false;
                }
            }
        }

        /// <summary>
        /// 获取与新系统中对应的原有属性的尺码属性
        /// </summary>
        /// <returns></returns>
        private IList<Sp_customPropertyValue> GetOldSizePropList(int spItemId)
        {
            return this.TranPaipaiSellPropPresenter.GetOldSizePropList(spItemId);
        }

        /// <summary>
        /// 拷贝实体
        /// </summary>
        /// <param name="oldEntity"></param>
        /// <returns></returns>
        private Sp_customPropertyValue CopySizeEntity(Sp_customPropertyValue oldEntity)
        {
            // Copies each field into a new object so edits made through the combos never reach the
            // entity held in oldSizeList.
            return new Sp_customPropertyValue()
            {
                Id = oldEntity.Id,//旧ID
                Sysid = oldEntity.Sysid ,//关于旧系统的平台ID
                Custompropertyid = oldEntity.Custompropertyid,
                Custompropertyname = oldEntity.Custompropertyname,
                Custompropertyvalue = oldEntity.Custompropertyvalue,
                Modifytime = oldEntity.Modifytime,
                Custompropertyvalueid = oldEntity.Custompropertyvalueid,
                Custompropertyvaluename = oldEntity.Custompropertyvaluename,
                PicFile = oldEntity.PicFile
            };
        }

        /// <summary>
        /// 获取新系统尺码
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetNewProductSize(IList<Sys_sysPropertyValue> newProductSizeList, ComboBox combobox)
        {
            Bean b = null;
            IList<Bean> beanList = new List<Bean>();

            // The first item is a placeholder with Value "0", which Check treats as no choice
            // made. Every item goes both into the combo and into the returned list, which the
            // caller searches by Name.
            b = new Bean();
            b.Name = "请选择尺码";
            b.Value = "0";
            beanList.Add(b);
            combobox.Items.Add(b);
            foreach (Sys_sysPropertyValue entity in newProductSizeList)
            {
                b = new Bean();
                b.Name = entity.Name;
                b.Value = entity.Value;
                beanList.Add(b);
                combobox.Items.Add(b);
            }
            return beanList;
        }

        #region 创建控件

        /// <summary>
        /// 加载旧的尺码
        /// </summary>
        /// <param name="entity"></param>
        private void AddOldSizeLabel(Sp_customPropertyValue entity)
        {
            int count = this.oldSizePanel.Controls.Count;

            // At first the last control is lblOldSize, so the first value label is placed to its
            // right.
            Label preLabel = oldSizePanel.Controls[count - 1] as Label;

            Label cloLabel = new Label();
            cloLabel.Text = entity.Custompropertyvalue;
            cloLabel.Name = "lbl_" + entity.Id;
            cloLabel.Tag = entity.Id;
            cloLabel.AutoSize = true;
            cloLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Places the label 10 pixels right of the previous one if it still fits inside the
            // panel width; otherwise it starts a new row.
            if (preLabel.Location.X + preLabel.Width + cloLabel.Width + 10 < oldSizePanel.Width)
            {
                cloLabel.Location = new System.Drawing.Point(preLabel.Location.X + preLabel.Width + 10, preLabel.Location.Y);

            }
            else
            {
                this.sizeRowNumber += 1;

                // A new row starts at the X of lblOldSize and moves down one label height plus 5
                // pixels per row; with a height of 14, row 2 sits at 27 + 19 = 46.
                cloLabel.Location = new System.Drawing.Point(this.lblOldSize.Location.X, this.lblOldSize.Location.Y + (this.lblOldSize.Height + 5) * (sizeRowNumber - 1));
            }

            this.oldSizePanel.Controls.Add(cloLabel);

            if (cloLabel.Location.Y + cloLabel.Height > oldSizePanel.Height)
            {
                this.oldSizePanel.VerticalScroll.Enabled = true;
                this.oldSizePanel.VerticalScroll.Visible = true;
            }
        }

        /// <summary>
        /// 加载新的新系统尺码
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="spItemId"></param>
        private void AddOldToNewSize(Sp_customPropertyValue entity, int spItemId)
        {
            this.newSizeRowNumber += 1;

            // count is taken before this row's controls are added, so it is 0 only for the first
            // row, and otherwise count - 1 points to the previous row's combo.
            int count = this.comparePanel.Controls.Count;

            Label lblSize = new Label();

            lblSize.Text = entity.Custompropertyvalue;
            lblSize.Name = "lblold_" + entity.Id;
            lblSize.Tag = entity.Id;
            lblSize.AutoSize = true;
            lblSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            ComboBox cmbNewSize = new ComboBox();
            cmbNewSize.Name = "cmb_size";
            cmbNewSize.Width = 150;
            IList<Bean> combobxItemList = this.GetNewProductSize(newProductSizeList, cmbNewSize);

            // Links the combo to the copy at the same position as this entity in oldSizeList.
            cmbNewSize.Tag = newSizeList[oldSizeList.IndexOf(entity)];
            cmbNewSize.DisplayMember = "Name";
            cmbNewSize.ValueMember = "Value";
            // Wired before the default selection below, so that selection already runs the handler
            // and writes its Value and Name into the copy.
            cmbNewSize.SelectedIndexChanged += new System.EventHandler(combobox_SelectedIndexChanged);

            //给旧属性添加Label控件
            this.comparePanel.Controls.Add(lblSize);

            //对新属性进行设定
            if (count == 0)
            {
                lblSize.Location = new System.Drawing.Point(10, 5);
                cmbNewSize.Location = new System.Drawing.Point(200, 5);
            }
            else
            {
                ComboBox preCombobox = this.comparePanel.Controls[count - 1] as ComboBox;

                // Rows are spaced by the combo height plus 5 pixels: with combo height h, the
                // first row is at 5, the second at 10 + h, the third at 15 + 2h.
                lblSize.Location = new System.Drawing.Point(10, (5 + preCombobox.Height) * (newSizeRowNumber - 2) + 5);
                cmbNewSize.Location = new System.Drawing.Point(200, lblSize.Location.Y);
            }

            //旧系统与新系统属性对应的处理默认选中
            bool isChange = false;

            // Preselects the new size whose Name equals the old value text exactly; the first
            // match wins.
            foreach (Bean item in combobxItemList)
            {
                if (item.Name == lblSize.Text)
                {
                    cmbNewSize.Text = lblSize.Text;//相同的属性进行匹配
                    isChange = true;
                    break;
                }
            }

            if (!isChange)
            {
                // Also covers an empty size list: only the placeholder exists, so the copy gets
                // "0".
                cmbNewSize.SelectedIndex = 0;//没有与原有的尺码对应的项目，则选择"请选择尺码"
            }

            this.comparePanel.Controls.Add(cmbNewSize);
        }

        /// <summary>
        /// ComboBox更改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void combobox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            // The Tag is the copy set in AddOldToNewSize, so assigning to it here edits that same
            // object in newSizeList.
            Sp_customPropertyValue newSizeEntity = cb.Tag as Sp_customPropertyValue;
            Bean itemValue = cb.SelectedItem as Bean;

            //为该实体赋以新选择的值
            newSizeEntity.Custompropertyvalueid = itemValue.Value;
            newSizeEntity.Custompropertyvaluename = itemValue.Name;

            cb.Tag = newSizeEntity;
        }
        #endregion

        #region 获取数据
        /// <summary>
        /// 获取原始尺码属性集
        /// </summary>
        /// <returns></returns>
        public IList<Sp_customPropertyValue> GetOldSizeEntityList()
        {
            return this.oldSizeList;
        }

        /// <summary>
        /// 获取更改后的属性集
        /// </summary>
        /// <returns></returns>
        public IList<Sp_customPropertyValue> GetNewSizeEntityList()
        {
            IList<Sp_customPropertyValue> newList = new List<Sp_customPropertyValue>();
            ControlCollection controlCollections = this.comparePanel.Controls;
            Sp_customPropertyValue entity = null;

            foreach (Control c in controlCollections)
            {
                // Only the combos have names containing "cmb", so the labels are skipped; the
                // result follows the order of comparePanel.Controls, which is row order.
                if (c.Name.Contains("cmb"))
                {
                    entity = c.Tag as Sp_customPropertyValue;
                    newList.Add(entity);
                }
            }
            return newList;
        }

        #endregion

        #region 校验
        /// <summary>
        /// 没有选择新属性名的属性项目或是新属性项目选多次
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            bool returnBoolean = false;
            string message = string.Empty;
            IList<Sp_customPropertyValue> customValueList = new List<Sp_customPropertyValue>();

            // Searches nested controls as well, since the combos sit in comparePanel inside
            // newSizepanel.
            Control[] controls = this.newSizepanel.Controls.Find("cmb_size", true);
            Sp_customPropertyValue entity = null;

            // Stops collecting at the first combo still on the placeholder or with an empty id, so
            // the duplicate check below sees only the rows before it.
            foreach (Control c in controls)
            {
                entity = c.Tag as Sp_customPropertyValue;
                customValueList.Add(entity);
                if (entity.Custompropertyvalueid == "0" || string.IsNullOrEmpty(entity.Custompropertyvalueid))
                {
                    message = "请选择对应的尺码!\n";
                    returnBoolean = true;
                    break;
                }
            }

            //当一个新系统尺码属性对应多个旧系统尺码属性时
            for (int i = 0; i < customValueList.Count - 1; i++)
            {
                // Compares each pair once; for ids "A", "B", "A" the pair i = 0, j = 2 matches and
                // both loops stop.
                for (int j = i + 1; j < customValueList.Count; j++)
                {
                    if (customValueList[i].Custompropertyvalueid == customValueList[j].Custompropertyvalueid)
                    {
                        message += "一个新尺码只能对应一个旧尺码!";
                        returnBoolean = true;
                        break;
                    }
                }
                if (returnBoolean) break;
            }

            // Returns true when a problem was found, after showing the joined messages; false
            // means no problem was found.
            if (returnBoolean)
            {
                MessageBox.Show(message);
            }
            return returnBoolean;
        }
        #endregion
    }
}
