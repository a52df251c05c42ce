/*
 * User control for gathering books by condition: a site chosen from a fixed list, plus text boxes
 * for book name, author, publisher and keywords. The constructor builds the controls and fills
 * them from the user config section AppConfig/ConditionGather. SetDefalutConfigFile writes the
 * current inputs back to the same keys. The combo box holds only display names, and the Terraces
 * table maps the selected index to the numeric site id that is stored.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 按条件采集：网站、书名、作者、出版社、关键字（保存在用户设置 AppConfig/ConditionGather）
    /// </summary>
    public class ConditionGatheUC : XtraUserControl
    {
        /// <summary>
        /// Each row is display text then the SystemTypeEnum value as int; row order equals combo
        /// box item order, so an index from one is valid in the other.
        /// </summary>
        private static readonly object[][] Terraces =
        {
            new object[] { "当当网", (int)SystemTypeEnum.DangDang }, new object[] { "亚马逊", (int)SystemTypeEnum.Amazon },
            new object[] { "京东商城", (int)SystemTypeEnum.Jingdong }, new object[] { "文轩网", (int)SystemTypeEnum.WinXuan }
        };

        private ComboBox cbTerrace;
        private TextEdit txtBookName;
        private TextEdit txtAuthor;
        private TextEdit txtPublisher;
        private TextEdit txtKeys;

        public ConditionGatheUC()
        {
            this.cbTerrace = new ComboBox { Location = new Point(100, 12), Size = new Size(160, 21), DropDownStyle = ComboBoxStyle.DropDownList, Name = "cbTerrace" };
            foreach (object[] terrace in Terraces)
            {
                this.cbTerrace.Items.Add(terrace[0]);
            }
            this.txtBookName = NewText(44, "书名", "txtBookName");
            this.txtAuthor = NewText(76, "作者", "txtAuthor");
            this.txtPublisher = NewText(108, "出版社", "txtPublisher");
            this.txtKeys = NewText(140, "关键字", "txtKeys");
            this.Controls.Add(new LabelControl { Location = new Point(20, 15), Text = "采集网站" });
            this.Controls.Add(this.cbTerrace);
            this.Name = "ConditionGatheUC";
            this.Size = new Size(560, 180);

            // Saved as text and converted back here; if the id matches no Terraces row, the first
            // site set just below stays selected.
            int terraceId = DataConvert.ToInt(GetConfig("conTerrace"));
            this.cbTerrace.SelectedIndex = 0;
            // Linear search by id; e.g. a saved id equal to the third row's value selects index 2.
            for (int i = 0; i < Terraces.Length; i++)
            {
                if ((int)Terraces[i][1] == terraceId)
                {
                    this.cbTerrace.SelectedIndex = i;
                }
            }
            this.txtBookName.Text = GetConfig("conBookName");
            this.txtAuthor.Text = GetConfig("conAuthor");
            this.txtPublisher.Text = GetConfig("conPublisher");
            this.txtKeys.Text = GetConfig("conKeys");
        }

        /// <summary>
        /// Adds a label on the same row, 3 pixels lower to line up with the text box, then adds the
        /// text box and returns it so the caller can keep it in a field.
        /// </summary>
        private TextEdit NewText(int y, string label, string name)
        {
            this.Controls.Add(new LabelControl { Location = new Point(20, y + 3), Text = label });
            TextEdit text = new TextEdit { Location = new Point(100, y), Size = new Size(300, 21), Name = name };
            this.Controls.Add(text);
            return text;
        }

        /// <summary>
        /// An empty string is the default passed for a key that was never saved.
        /// </summary>
        private static string GetConfig(string key)
        {
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "ConditionGather", key, "");
        }

        /// <summary>
        /// 把输入的条件保存为采集条件
        /// </summary>
        public void SetDefalutConfigFile()
        {
            // A negative SelectedIndex, meaning nothing chosen, falls back to row 0, so a site id
            // is always stored.
            int terraceId = (int)Terraces[this.cbTerrace.SelectedIndex < 0 ? 0 : this.cbTerrace.SelectedIndex][1];
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ConditionGather", "conTerrace", terraceId.ToString());
            // Text values are trimmed before saving, so leading or trailing spaces never reach the
            // config.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ConditionGather", "conBookName", this.txtBookName.Text.Trim());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ConditionGather", "conAuthor", this.txtAuthor.Text.Trim());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ConditionGather", "conPublisher", this.txtPublisher.Text.Trim());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ConditionGather", "conKeys", this.txtKeys.Text.Trim());
        }
    }
}
