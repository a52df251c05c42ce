/*
 * Lets the user edit one item's detail HTML in a modal dialog and then stores it. Start loads the
 * item's content record through the item service and hands it to the description presenter. It
 * then hosts that presenter's view in a temporary form that has a save button. On OK it writes the
 * presenter's BodyHtml back through the service and raises ItemEditComplete with the edited id.
 * GetSpItemList simply forwards to the same service.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Weidian.Presenter
{
    /// <summary>
    /// 微店宝贝编辑：在描述页面中编辑宝贝详情，保存后通知编辑完成
    /// </summary>
    public class ItemVDPresenter : IItemVDPresenter
    {
        private IItemVDService _itemVDService;
        private IDescPresenter _descPresenter;

        public ItemVDPresenter(IItemVDService itemVDService, IDescPresenter descPresenter)
        {
            _itemVDService = itemVDService;
            _descPresenter = descPresenter;
        }

        public event ItemEditCompleteEventHandle ItemEditComplete;

        /// <summary>
        /// 打开宝贝编辑：宝贝详情在描述页面中，确定后保存
        /// </summary>
        public void Start(IList<int> itemIdList, int itemId, int shopId)
        {
            Sp_itemContent content = _itemVDService.GetItemContent(itemId);
            // When the item has no content record there is nothing to edit, so no dialog opens and
            // no event fires.
            if (content == null)
            {
                return;
            }
            // The description presenter is started with the content before its view is placed on
            // the form, so the view shows this item's detail.
            _descPresenter.Start(content);
            bool saved;
            using (Form form = new Form())
            {
                Button btnOk = new Button();
                btnOk.Text = "保存";
                btnOk.DialogResult = DialogResult.OK;
                btnOk.Dock = DockStyle.Bottom;
                UserControl descView = _descPresenter.DescView;
                descView.Dock = DockStyle.Fill;
                form.Text = "编辑宝贝详情";
                form.Icon = ToolServer.ToolBoxIcon;
                form.Size = new Size(720, 480);
                form.StartPosition = FormStartPosition.CenterScreen;
                // WinForms docks the controls added last first, so the button claims the bottom
                // edge and the description view fills the space that remains.
                form.Controls.Add(descView);
                form.Controls.Add(btnOk);
                form.AcceptButton = btnOk;
                saved = form.ShowDialog() == DialogResult.OK;
                // The shared view is detached before the using block disposes the form, because
                // disposing a form also disposes its child controls.
                form.Controls.Remove(descView);
            }
            if (!saved)
            {
                return;
            }
            // The edited HTML is read only after OK, so cancelling or closing the dialog leaves
            // the stored content unchanged.
            content.Content = _descPresenter.BodyHtml;
            _itemVDService.UpdateSpItemContent(content);
            if (ItemEditComplete != null)
            {
                // Handlers receive a one-element list that holds the edited item's id.
                ItemEditComplete(new List<int> { itemId });
            }
        }

        public IList<Sp_item> GetSpItemList()
        {
            return _itemVDService.GetSpItemList();
        }
    }
}
