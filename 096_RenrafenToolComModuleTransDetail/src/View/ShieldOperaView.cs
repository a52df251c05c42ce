/*
 * A tile that shows one picture, marks it as shielded or normal, and lets the user delete or
 * replace a shielded picture by raising events for a parent to handle. The parent sets ItemId,
 * PicCid and IsShield before PicUrl, because assigning PicUrl loads the image and reads IsShield
 * to pick the caption and show or hide the button panel. Delete asks for confirmation first.
 * Replace opens a NetworkImageAddressView whose callbacks store the new address in _newPicUrl, and
 * the event is raised only if that address ends up non-empty.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetworkImageAddressView = Renrafen.Tool.ComModule.Item.View.UCL.NetworkImageAddressView;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    public partial class ShieldOperaView : XtraUserControl
    {
        /// <summary>
        /// Both events carry the tile's item id, picture id and current picture address, so a
        /// handler needs no other reference to the tile.
        /// </summary>
        public delegate void ClickBtnDeleteEventHandler(int itemId,int picCId,string sourceUrl);
        public event ClickBtnDeleteEventHandler ClickBtnDelete;

        public delegate void ClickBtnReplaceEventHandler(int itemId, int picCId, string sourceUrl, string targetUrl);
        public event ClickBtnReplaceEventHandler ClickBtnReplace;

        public ShieldOperaView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read only inside InitiPic, so changing it after PicUrl has been assigned does not update
        /// the overlay.
        /// </summary>
        private bool _isShield;
        public bool IsShield
        {
            get
            {
                return _isShield;
            }
            set
            {
                _isShield = value;
            }
        }

        private int _itemId;
        public int ItemId
        {
            get
            {
                return _itemId;
            }
            set
            {
                _itemId = value;
            }
        }

        private int _picCid;
        public int PicCid
        {
            get
            {
                return _picCid;
            }
            set
            {
                _picCid = value;
            }
        }

        private string _picUrl=string.Empty;
        public string PicUrl
        {
            get
            {
                return _picUrl;
            }
            set
            {
                _picUrl=value;
                // A null value throws from Path.Combine in InitiPic.
                InitiPic(_picUrl);             
            }
        }


        private void InitiPic(string picUrl)
        {

            // If no branch matches, ImageLocation keeps whatever image was set before.
            if (File.Exists(picUrl))
                picBoxShield.ImageLocation = picUrl;
            else if (File.Exists(Path.Combine(Application.StartupPath, picUrl)))
                picBoxShield.ImageLocation = Path.Combine(Application.StartupPath, picUrl);
            else if (picUrl.Contains("file:///"))
                picBoxShield.ImageLocation = picUrl;
            // This is a separate if, so any address containing "http" replaces a location chosen
            // above.
            if (picUrl.Contains("http"))
                picBoxShield.ImageLocation = picUrl;

            // An alpha of 100 out of 255 makes the panels translucent gray.
            pnlResult.BackColor = Color.FromArgb(100, Color.Gray);
            pnlOper.BackColor = Color.FromArgb(100, Color.Gray);
            if (IsShield)
            {
                lblResult.Text = "图盾";
                lblResult.ForeColor = Color.Red;
                btnDelete.BackColor = Color.FromArgb(100, Color.Gray);
                btnReplace.BackColor = Color.FromArgb(100, Color.Gray);
                pnlOper.Visible = true;
            }
            else
            {
                lblResult.Text = "正常";
                lblResult.ForeColor = Color.White;
                pnlOper.Visible = false;
            }
            // The panels are re-parented into the picture box so that their translucent
            // backgrounds blend over the image.
            this.picBoxShield.Controls.Add(this.pnlResult);
            this.picBoxShield.Controls.Add(this.pnlOper);
          
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {

           DialogResult result = XtraMessageBox.Show("确定删除该图吗?", "提示", MessageBoxButtons.OKCancel);
           if (result == DialogResult.Cancel)
               return;
            // Nothing is raised for an empty address or when no handler is attached, even after
            // the user confirms.
            if (ClickBtnDelete != null && !string.IsNullOrEmpty(_picUrl))
            {
                ClickBtnDelete(this._itemId,this._picCid, _picUrl);
            }

        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            if (ClickBtnReplace!=null&&!string.IsNullOrEmpty (_picUrl ))
            {
                // Clearing the field first keeps an address from an earlier replace from being
                // sent again.
                _newPicUrl = string.Empty;
                ReplaceVideoPic();
                // This check only succeeds if a dialog callback has set _newPicUrl by the time
                // ReplaceVideoPic returns, and a cancel leaves it empty.
                if (!string.IsNullOrEmpty(_newPicUrl))
                    ClickBtnReplace(this._itemId, this._picCid, _picUrl, _newPicUrl);
            }
        }


        private string _newPicUrl = string.Empty;
        private void ReplaceVideoPic() {
            // A new dialog and new handler subscriptions are created on every replace click.
            NetworkImageAddressView networkView = new NetworkImageAddressView();
            networkView.OnClickBtnOk += new NetworkImageAddressView.OnClickBtnOkEventHandler(workIamge_OnClickBtnOk);
            networkView.OnClickBtnCancle += new NetworkImageAddressView.OnClickBtnCancleEventHandler(workIamge_OnClickBtnCancle);
            networkView.OnClickBtnLocalVideoPic += new NetworkImageAddressView.OnClickBtnLocalVideoPicEventHandler(workIamge_OnClickBtnLocalVideoPic);
            networkView.ShowView(true);
        } 

        private void workIamge_OnClickBtnCancle()
        {

            this.Visible = true;
        }


        /// <summary>
        /// The OK and local-picture callbacks do the same thing, so either choice feeds the replace
        /// event.
        /// </summary>
        private void workIamge_OnClickBtnOk(string picUrl)
        {
            _newPicUrl = picUrl;
          
            this.Visible = true;
        }

        private void workIamge_OnClickBtnLocalVideoPic(string picUrl)
        {
            _newPicUrl = picUrl;
            
            this.Visible = true;
        }

        /// <summary>
        /// Clicking the image moves focus to the tile itself.
        /// </summary>
        private void picBoxShield_Click(object sender, EventArgs e)
        {
            this.Focus();
        }

    }
}
