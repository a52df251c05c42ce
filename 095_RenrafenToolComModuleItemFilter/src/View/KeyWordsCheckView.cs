/*
 * A small control with a checkbox and a label for one keyword item. Whenever the user clicks the
 * checkbox, its checked state is copied into the User_keyWord held in the checkbox Tag.
 */
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.ItemFilter.View {
    public partial class KeyWordsCheckView : UserControl {
        public KeyWordsCheckView() {
            InitializeComponent();
            this.ckKeyWordsId.Click += new EventHandler(ckKeyWordsId_Click);
        }

        /// <summary>
        /// The Tag is cast with as, so a Tag of any other type leaves userKeyWord null and nothing
        /// is updated.
        /// </summary>
        void ckKeyWordsId_Click(object sender, EventArgs e) {
            User_keyWord userKeyWord = null;
            if (ckKeyWordsId.Tag != null) {
                userKeyWord = ckKeyWordsId.Tag as User_keyWord;
            }
            else {
                userKeyWord = new User_keyWord();
                new Gather_keyWord();
            }
            if (userKeyWord != null) {
                userKeyWord.Selected = ckKeyWordsId.Checked;
            }
        }

        /// <summary>
        /// 选中、不选中
        /// </summary>
        /// <param name="check"></param>
        public void Selected(bool check) {
            // Setting Checked from code raises CheckedChanged but not Click, so the Selected flag
            // of the Tag item stays unchanged.
            this.ckKeyWordsId.Checked = check;
        }
    }
}
