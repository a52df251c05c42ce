/*
 * A picture-space cleanup page that runs a three-step workflow. First it fetches the configured
 * shop's on-sale items and stores them through the presenter, replacing the previous list. Next it
 * asks the presenter to gather the pictures each stored item uses. Last it exports the distinct
 * picture addresses to a UTF-8 text file. The view keeps no lists of its own; counts and contents
 * are always read back from the presenter, so the buttons must be used in order. The presenter
 * drives the progress bar through InitialProgressBar, ShowCurrentProgress and HideProgressBar
 * while it gathers pictures.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.NoFlowDelete.View
{
    /// <summary>
    /// 清理图片空间：找出店铺出售中的商品还在使用的图片（主图、销售属性图、详情图），
    /// 导出这份清单，图片空间里不在清单中的图片即可删除
    /// </summary>
    public class DeletePictureSpaceView : XtraUserControl, IDeletePictureSpaceView
    {
        /// <summary>
        /// Shows the stored item count and the gathered-picture count; ShowCounts rewrites it after
        /// each step.
        /// </summary>
        private LabelControl lblInfo;
        /// <summary>
        /// Stays hidden until InitialProgressBar is called and is hidden again by HideProgressBar.
        /// </summary>
        private ProgressBar pbProgress;
        private LabelControl lblProgress;

        public DeletePictureSpaceView()
        {
            this.SuspendLayout();
            this.lblInfo = new LabelControl();
            this.lblInfo.Location = new Point(20, 20);
            this.lblInfo.Size = new Size(620, 40);
            this.pbProgress = new ProgressBar();
            this.pbProgress.Location = new Point(20, 110);
            this.pbProgress.Size = new Size(620, 20);
            this.pbProgress.Visible = false;
            this.lblProgress = new LabelControl();
            this.lblProgress.Location = new Point(20, 136);
            this.lblProgress.Size = new Size(620, 20);
            // Every button is anchored top-left, so the buttons keep their positions when the
            // control is resized.
            AnchorStyles topLeft = AnchorStyles.Top | AnchorStyles.Left;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(ViewHelper.NewButton("获取出售中的商品", 20, 70, 130, topLeft, this.btnOnsale_Click));
            this.Controls.Add(ViewHelper.NewButton("获取商品使用的图片", 160, 70, 140, topLeft, this.btnGather_Click));
            this.Controls.Add(ViewHelper.NewButton("导出使用中的图片", 310, 70, 130, topLeft, this.btnExport_Click));
            // 返回 leaves this page by restarting the main no-flow presenter; nothing stored here is
            // cleared.
            this.Controls.Add(ViewHelper.NewButton("返回", 560, 70, 80, topLeft, (s, e) => ObjectGetter.GetPresenter<IMainNoFlowDeletePresenter>().Start()));
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.lblProgress);
            this.Name = "DeletePictureSpaceView";
            this.Size = new Size(660, 180);
            this.ResumeLayout(false);
        }

        public IDeletePictureSpacePresenter Presenter { get; set; }

        public void ShowView()
        {
            // The counts are refreshed before the control is displayed, so reopening the page
            // shows what was stored earlier.
            ShowCounts();
            ViewHelper.DisplayInTool(this);
        }

        private void ShowCounts()
        {
            // Both numbers come from the presenter's stored lists, for example
            // "出售中的商品120个，已获取图片的商品95个。".
            this.lblInfo.Text = "出售中的商品" + Presenter.GetSpItemList().Count + "个，已获取图片的商品" + Presenter.GetSpItemContentLst().Count + "个。";
        }

        private void btnOnsale_Click(object sender, EventArgs e)
        {
            // The shop id comes from the user config, with "0" as the default when the key is
            // absent.
            int shopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "shopId", "0"));
            string error;
            List<ItemSycmViewEntity> items = ViewHelper.GetOnsaleItems(shopId, out error);
            // On a fetch error the method returns before the stored list is touched, so the
            // previous list survives a failed fetch.
            if (!string.IsNullOrEmpty(error))
            {
                XtraMessageBox.Show(error, "提示", MessageBoxButtons.OK);
                return;
            }
            List<Sp_itemList> itemList = new List<Sp_itemList>();
            foreach (ItemSycmViewEntity item in items)
            {
                Sp_itemList spItem = new Sp_itemList();
                // Rows written here get Sysid 2 and leave Status unset, unlike the rows
                // MainNoFlowDeleteView stores with Sysid 1 and 未处理.
                spItem.Sysid = 2;
                spItem.Onlinekey = item.ItemId;
                spItem.Name = item.Title;
                spItem.Code = item.Code;
                spItem.Detailurl = item.Url;
                spItem.Modifytime = DateTime.Now;
                spItem.Sszgusername = CurrentLoginUser.UserName;
                itemList.Add(spItem);
            }
            // The stored list is deleted before the new one is added, so the list is replaced
            // rather than appended and repeat clicks do not duplicate rows.
            Presenter.DeleteSpItemList();
            Presenter.AddSpItemList(itemList);
            ShowCounts();
        }

        private void btnGather_Click(object sender, EventArgs e)
        {
            // Item keys are read from the stored list, not from the UI, so this step works only
            // after 获取出售中的商品 has stored something.
            List<string> onlinekeys = new List<string>();
            foreach (Sp_itemList item in Presenter.GetSpItemList())
            {
                onlinekeys.Add(item.Onlinekey);
            }
            if (onlinekeys.Count <= 0)
            {
                XtraMessageBox.Show("请先获取出售中的商品。", "提示", MessageBoxButtons.OK);
                return;
            }
            // Earlier picture results are cleared first, so a new gather does not mix with a
            // previous run.
            Presenter.ClearAllProSpItemContent();
            string errorInfo;
            // Progress is reported back through the three progress methods below. The out error is
            // shown only after the call returns.
            Presenter.GetShopItemPicByOnlinekey(onlinekeys, out errorInfo);
            if (!string.IsNullOrEmpty(errorInfo))
            {
                XtraMessageBox.Show(errorInfo, "提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// 每行一个使用中的图片地址（不带 http:// 和扩展名，与图片空间中的地址比较时按前缀匹配）
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            List<string> pictures = new List<string>();
            // Each content row's Content holds one item's picture addresses separated by
            // semicolons.
            foreach (Sp_itemContent content in Presenter.GetSpItemContentLst())
            {
                if (string.IsNullOrEmpty(content.Content))
                {
                    continue;
                }
                // Empty pieces are skipped and addresses are de-duplicated across all items. For
                // example, "a;b;;a" followed by "b;c" yields a, b, c.
                foreach (string picture in content.Content.Split(';'))
                {
                    if (!string.IsNullOrEmpty(picture) && !pictures.Contains(picture))
                    {
                        pictures.Add(picture);
                    }
                }
            }
            // Nothing is written when no addresses were gathered.
            if (pictures.Count <= 0)
            {
                XtraMessageBox.Show("请先获取商品使用的图片。", "提示", MessageBoxButtons.OK);
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "文本文件|*.txt";
                dialog.FileName = "使用中的图片.txt";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Each address is written on its own line, and a file of the same name is
                    // overwritten.
                    File.WriteAllLines(dialog.FileName, pictures.ToArray(), Encoding.UTF8);
                }
            }
        }

        public void InitialProgressBar(string taskInfo, int maxValue, int curValue)
        {
            this.pbProgress.Visible = true;
            // Maximum is kept non-negative and Value is clamped into [0, Maximum], because
            // ProgressBar rejects a Value outside that range. For example, max 50 with cur 60
            // gives Value 50, and max -1 gives Maximum 0 and Value 0.
            this.pbProgress.Maximum = Math.Max(maxValue, 0);
            this.pbProgress.Value = Math.Max(0, Math.Min(curValue, this.pbProgress.Maximum));
            this.lblProgress.Text = taskInfo;
        }

        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            // Maximum is set before Value so that Value is clamped against the new maximum.
            this.pbProgress.Maximum = Math.Max(viewEntity.MaxValue, 0);
            this.pbProgress.Value = Math.Max(0, Math.Min(viewEntity.CurValue, this.pbProgress.Maximum));
            // Null task or progress text is treated as empty, so the label never shows the word
            // null.
            this.lblProgress.Text = (viewEntity.TaskInfo ?? string.Empty) + " " + (viewEntity.ProgressInfo ?? string.Empty);
        }

        public void HideProgressBar(int successCount, int failureCount)
        {
            this.pbProgress.Visible = false;
            // Shows the success and failure totals of the gather; ShowCounts then refreshes the
            // gathered-item count.
            this.lblProgress.Text = "获取图片成功" + successCount + "个商品，失败" + failureCount + "个。";
            ShowCounts();
        }
    }
}
