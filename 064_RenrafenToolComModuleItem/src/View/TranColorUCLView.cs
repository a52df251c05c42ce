/*
 * Shows the colour values of one item as labelled chips, and beside each a combo box for picking
 * the colour family it maps to. On Load it fetches the old colours from the presenter using
 * itemId. Each value becomes a wrapped label in oldColorPanel and a label-plus-combo row in
 * comparePanel. Every combo keeps its Sp_customPropertyValue in Tag. The combo's change handler
 * writes the presenter's value id into that entity, and Check and GetOldColorEntityList read those
 * same objects back. The presenter and itemId must be set before the control loads.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Drawing;
using Renrafen.CommonUtil;
using Renrafen.CommonUtil.Exception;

namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    /// 转移拍拍商品转淘宝商城，颜色属性界面
    /// </summary>
    public partial class TranColorUCLView : DevExpress.XtraEditors.XtraUserControl, ITransColorUCLView, IViewBase
    {
        /// <summary>
        /// 拍拍颜色属性
        /// </summary>
        IList<Sp_customPropertyValue> OldColorList;

        /// <summary>
        /// 拍拍商品itemid
        /// </summary>
        public int itemId { get; set; }

        /// <summary>
        /// Load and the combo change handler both call this presenter, so it must be assigned
        /// before the control is shown.
        /// </summary>
        public ITranPaipaiSellPropPresenter TranPaipaiSellPropPresenter { get; set; }

        public TranColorUCLView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Number of label rows in oldColorPanel. It starts at 1 because the first row is the one
        /// that already holds lblOldColor.
        /// </summary>
        private int colorRowNumber = 1;
        /// <summary>
        /// Row counter for comparePanel. It is incremented before each row is placed, so the first
        /// row sees 2; the layout maths and combo names depend on that offset.
        /// </summary>
        private int newColorRowNumber = 1;

        private void TranColorUCL_Load(object sender, EventArgs e)
        {
            // The returned entities are the same objects later stored in combo Tags and returned
            // by GetOldColorEntityList.
            OldColorList = TranPaipaiSellPropPresenter.GetOldProductColor(itemId);

            foreach (Sp_customPropertyValue propValue in OldColorList)
            {
                AddOldColorLabel(propValue);

                AddOldToNewColor(propValue);
            }

            // After all rows are placed, the scrollbar of each panel is shown only if its last
            // control extends below the panel's height. This is skipped when there are no colours.
            if (OldColorList.Count > 0)
            {
                // The last control here is either the newest chip or, with no chips, the
                // designer's lblOldColor.
                Label oldLab = oldColorPanel.Controls[oldColorPanel.Controls.Count - 1] as Label;
                if (oldLab.Location.Y + oldLab.Height > oldColorPanel.Height)
                {
                    oldColorPanel.VerticalScroll.Visible = true;
                }
                else
                {
                    oldColorPanel.VerticalScroll.Visible = false;
                }

                // Rows are added as label then combo, so the last control is the bottom combo.
                Control newCtr = comparePanel.Controls[comparePanel.Controls.Count - 1];
                if (newCtr.Location.Y + newCtr.Height > comparePanel.Height)
                {
                    comparePanel.VerticalScroll.Visible = true;
                }
                else
                {
                    comparePanel.VerticalScroll.Visible = false;
                }
            }
        }
        /// <summary>
        /// 动态添加label
        /// </summary>
        /// <param name="propValue"></param>
        private void AddOldColorLabel(Sp_customPropertyValue propValue)
        {
            // The previous label is the panel's last control, which starts out as lblOldColor, so
            // the first chip sits to the right of that caption.
            int count = oldColorPanel.Controls.Count;
            Label preLab = oldColorPanel.Controls[count - 1] as Label;

            Label lblProperty = new Label();
            lblProperty.Text = propValue.Custompropertyvalue;
            lblProperty.Name = "lbl_" + propValue.Id;
            lblProperty.Tag = propValue.Id;
            lblProperty.AutoSize = true;
            lblProperty.BorderStyle = BorderStyle.FixedSingle;

            // A chip stays on the current row only if it fits with a 10px gap inside the panel
            // width. Otherwise the row count rises and the chip starts a new row aligned with
            // lblOldColor. For example, with lblOldColor at Y 27 and height 14, row 2 lands at 27
            // + 19 × 1 = 46.
            if (preLab.Location.X + preLab.Width + lblProperty.Width + 10 < oldColorPanel.Width)
            {
                lblProperty.Location = new System.Drawing.Point(preLab.Location.X + preLab.Width + 10, preLab.Location.Y);
            }
            else
            {
                colorRowNumber++;
                lblProperty.Location = new System.Drawing.Point(lblOldColor.Location.X, lblOldColor.Location.Y + (lblOldColor.Height + 5) * (colorRowNumber - 1));
            }

            oldColorPanel.Controls.Add(lblProperty);

            // Shows the scrollbar as soon as a chip extends past the bottom of the panel.
            if (lblProperty.Location.Y + lblProperty.Height > oldColorPanel.Height)
            {
                oldColorPanel.VerticalScroll.Enabled = true;
                oldColorPanel.VerticalScroll.Visible = true;
            }
        }

        /// <summary>
        /// 添加拍拍颜色对应的新颜色属性
        /// </summary>
        /// <param name="propValue"></param>
        private void AddOldToNewColor(Sp_customPropertyValue propValue)
        {
            // On the first call this becomes 2, which makes the (newColorRowNumber - 2) factor
            // below zero for the first row.
            newColorRowNumber++;

            int count = comparePanel.Controls.Count;
            Label comLabel = new Label();
            //判断
            if (!string.IsNullOrEmpty(propValue.Custompropertyaliasname))
            {
                comLabel.Text = propValue.Custompropertyaliasname;
            }
            else
            {
                comLabel.Text = propValue.Custompropertyvalue;
            }

            // Labels carry only the Id in Tag, while combos carry the whole entity; Check tells
            // them apart by type.
            comLabel.Name = "lblold_" + propValue.Id;
            comLabel.Tag = propValue.Id;
            comLabel.BorderStyle = BorderStyle.FixedSingle;
            //所有颜色
            ComboBox comboxProperty = new ComboBox();
            comboxProperty.Name = "cmbColorSystem" + newColorRowNumber.ToString();
            comboxProperty.Width = 100;
            // Items must be filled before SelectedIndex is set below, since the indices refer to
            // this fixed list.
            GetAllColorSystem(comboxProperty);
            //将该实体赋给combox的Tag
            comboxProperty.Tag = propValue;
            comboxProperty.DisplayMember = "Name";
            comboxProperty.ValueMember = "Value";
            comboxProperty.SelectedIndexChanged += new EventHandler(combobox_SelectedIndexChanged);

            if (count == 0)
            {
                comLabel.Location = new System.Drawing.Point(10, 5);
                comboxProperty.Location = new System.Drawing.Point(200, 5);
            }
            else
            {
                // The previous row's combo gives the row height. For example, with a combo height
                // of 20, row 3 gets Y = (5 + 20) × 1 + 5 = 30.
                ComboBox preComboboxLabel = comparePanel.Controls[count - 1] as ComboBox;
                comLabel.Location = new System.Drawing.Point(10, (5 + preComboboxLabel.Height) * (newColorRowNumber - 2) + 5);
                comboxProperty.Location = new System.Drawing.Point(200, comLabel.Location.Y);
            }

            // The combos are added to the panel before a colour family is selected, so
            // SelectedIndexChanged fires with the combo already in place. That handler calls the
            // presenter, so every row gets a value id right away.
            comparePanel.Controls.Add(comLabel);
            comparePanel.Controls.Add(comboxProperty);

            #region 注释
            //智能选择色系
            switch (comLabel.Text.Trim())
            {
                case "黑色":
                    comboxProperty.SelectedIndex = 1;
                    break;
                case "白色":
                case "象牙白色":
                case "米白色":
                    comboxProperty.SelectedIndex = 2;
                    break;
                case "灰色":
                case "深灰色":
                case "浅灰色":
                case "冷灰色":
                case "银色":
                    comboxProperty.SelectedIndex = 3;
                    break;
                case "棕褐色":
                case "巧克力色":
                case "咖啡色":
                case "深卡其布色":
                case "驼色":
                    comboxProperty.SelectedIndex = 4;
                    break;
                case "红色":
                case "粉红色":
                case "酒红色":
                case "玫红色":
                case "肉粉色":
                    comboxProperty.SelectedIndex = 5;
                    break;
                case "橙红色":
                case "橙色":
                case "橙黄色":
                case "土黄色":
                case "香槟色":
                    comboxProperty.SelectedIndex = 6;
                    break;
                case "黄色":
                case "淡黄色":
                case "中黄色":
                case "杏色":
                case "金色":
                    comboxProperty.SelectedIndex = 7;
                    break;
                case "紫色":
                case "深紫色":
                case "紫罗兰色":
                case "紫红色 ":
                case "浅紫色":
                    comboxProperty.SelectedIndex = 8;
                    break;
                case "蓝色":
                case "深蓝色":
                case "宝蓝色":
                case "天蓝色":
                case "浅蓝色":
                    comboxProperty.SelectedIndex = 9;
                    break;
                case "绿色":
                case "墨绿色":
                case "军绿色":
                case "浅绿色":
                case "抹茶绿色":
                    comboxProperty.SelectedIndex = 10;
                    break;
                default:
                    comboxProperty.SelectedIndex = 11;
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Runs for the automatic preselection as well as for user picks. It sets the alias back to
        /// the original value text and asks the presenter for a value id using the chosen family's
        /// display name, for example "黑色系".
        /// </summary>
        private void combobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;

            Sp_customPropertyValue entity = cb.Tag as Sp_customPropertyValue;

            Bean comm = cb.SelectedItem as Bean;

            entity.Custompropertyvalueid = null;

            entity.Custompropertyaliasname = entity.Custompropertyvalue;

            //按所选色系寻找属性值ID
            entity.Custompropertyvalueid = TranPaipaiSellPropPresenter.GetColorValueId(itemId, comm.Name);

            cb.Tag = entity;
        }

        #region ITransColorUCLView 成员

        /// <summary>
        /// Scans only the ComboBoxes in comparePanel and reads the entity from each Tag. It shows a
        /// message and returns true at the first entity whose value id is "0". It returns false
        /// when no entity has that id, including when there are no rows.
        /// </summary>
        public bool Check()
        {
            bool IsValid = false;
            //从集合中获取所有的控件
            List<Control> found = new List<Control>();
            foreach (Control c in comparePanel.Controls)
            {
                if (c is ComboBox)
                {
                    found.Add(c);
                }
            }
            Control[] controls = found.ToArray();
            Sp_customPropertyValue colorEntity;

            foreach (Control con in controls)
            {
                colorEntity = con.Tag as Sp_customPropertyValue;

                if (colorEntity.Custompropertyvalueid == "0")
                {
                    MessageBox.Show("请先选择颜色对应的色系！");
                    IsValid = true;
                    break;
                }
            }

            return IsValid;
        }
        #endregion

        /// <summary>
        /// 获取颜色的色系
        /// </summary>
        private void GetAllColorSystem(ComboBox combobox)
        {
            Bean noChangeColorSystem = new Bean();
            noChangeColorSystem.Name = "请选择色系";
            noChangeColorSystem.Value = "0";
            combobox.Items.Add(noChangeColorSystem);

            Bean blackSystem = new Bean();
            blackSystem.Name = "黑色系";
            blackSystem.Value = "1";
            combobox.Items.Add(blackSystem);

            Bean whiteSystem = new Bean();
            whiteSystem.Name = "白色系";
            whiteSystem.Value = "2";
            combobox.Items.Add(whiteSystem);

            Bean greySystem = new Bean();
            greySystem.Name = "灰色系";
            greySystem.Value = "3";
            combobox.Items.Add(greySystem);

            Bean brownSystem = new Bean();
            brownSystem.Name = "棕色系";
            brownSystem.Value = "4";
            combobox.Items.Add(brownSystem);

            Bean redSystem = new Bean();
            redSystem.Name = "红色系";
            redSystem.Value = "5";
            combobox.Items.Add(redSystem);

            Bean orangeSystem = new Bean();
            orangeSystem.Name = "橙色系";
            orangeSystem.Value = "6";
            combobox.Items.Add(orangeSystem);

            Bean yellowSystem = new Bean();
            yellowSystem.Name = "黄色系";
            yellowSystem.Value = "7";
            combobox.Items.Add(yellowSystem);

            Bean purpleSystem = new Bean();
            purpleSystem.Name = "紫色系";
            purpleSystem.Value = "8";
            combobox.Items.Add(purpleSystem);

            Bean blueSystem = new Bean();
            blueSystem.Name = "蓝色系";
            blueSystem.Value = "9";
            combobox.Items.Add(blueSystem);

            Bean greenSystem = new Bean();
            greenSystem.Name = "绿色系";
            greenSystem.Value = "10";
            combobox.Items.Add(greenSystem);

            Bean otherSystem = new Bean();
            otherSystem.Name = "其他";
            otherSystem.Value = "11";
            combobox.Items.Add(otherSystem);
        }

        /// <summary>
        /// Returns the list fetched on Load, or null before Load runs. Its entities carry any value
        /// ids and alias names written by the combo handler.
        /// </summary>
        public IList<Sp_customPropertyValue> GetOldColorEntityList()
        {
            return OldColorList;
        }
    }
}
