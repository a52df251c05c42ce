/*
 * Holds the shop, price, duplicate-check, image-range and category settings for one step of a
 * multi-step wizard, and hands the chosen shop to the presenter. ShowView reloads every control
 * from user config and then asks the tool view to display this control. btnNext_Click checks the
 * input, writes the settings back to config and checks two daily upload limits fetched over HTTP.
 * It then rewrites the category selections through the presenter before calling OnNext. _shopId
 * ties the combo box, the category panel and the refresh button together, so the category list
 * always belongs to the last shop the combo reported.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IView;
using Renrafen.ToolBox.Controls;
using System.Web;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.ViewEntity;
using Newtonsoft.Json;
using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.Tool.Weidian.View
{
    public partial class DataSetView : DevExpress.XtraEditors.XtraUserControl, IDataSetView
    {
        /// <summary>
        /// Id of the shop whose categories fill flowLayoutPanel2. It stays 0 until the combo box
        /// reports a selection, and btnRefresh_Click refuses to run while it is 0.
        /// </summary>
        private int _shopId;

        public DataSetView()
        {
            InitializeComponent();

            // Fills the shop list at construction, before ShowView, using the same system id 18
            // that lnkAddShop_LinkClicked passes when it rebinds.
            BindShop(18);
        }

        /// <summary>
        /// DataSetPresenter接口
        /// </summary>
        public IDataSetPresenter DataSetPresenter { get; set; }

        /// <summary>
        /// InitView must run before DisplayView so the control is shown already filled from config.
        /// If no tool view is found for the tool code, the control is initialised but never
        /// displayed.
        /// </summary>
        public void ShowView()
        {
            InitView();
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 初始化视图
        /// </summary>
        private void InitView()
        {
            // The fallback defaults apply only when no user value is stored. A stored empty Ride
            // or Add leaves that box empty, which CheckDataHand later rejects while the price
            // formula is on.
            chkIsFillCode.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "VDataHandSet", "IsFillCode", "false"));
            chkIsPrice.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "VDataHandSet", "IsPrice", "false"));
            txtRide.Text = DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", "VDataHandSet", "Ride", ""));
            txtAdd.Text = DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", "VDataHandSet", "Add", ""));
            string isCheckName = DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", "VDataHandSet", "IsCheckItemName", ""));
            // Promo-image filtering is on by default, and it is keyed by the tool code rather than
            // by the shared VDataHandSet section.
            chkCx.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "IsCleanCX", "true"));

            // An empty or unknown stored value matches no branch, so the radio buttons keep their
            // current state; on a first load that is the designer default, "跳过检测".
            if (isCheckName == "CancelCheck")
            {
                rdCancelCheck.Checked = true;
            }
            else if (isCheckName == "CheckItemName")
            {
                rdCheckItemName.Checked = true;
            }
            else if (isCheckName == "CheckItemCode")
            {
                rdCheckItemCode.Checked = true;
            }

            // Repeats the logic of chkIsPrice_CheckedChanged, because setting Checked to a value
            // it already has raises no event, so the enabled state would not follow.
            if (chkIsPrice.Checked)
            {
                label3.Enabled = true;
                txtRide.Enabled = true;
                txtAdd.Enabled = true;
            }
            else
            {
                label3.Enabled = false;
                txtRide.Enabled = false;
                txtAdd.Enabled = false;
            }

            try
            {
                // Categories are loaded for whatever _shopId holds now, which is 0 before any shop
                // selection has come through.
                flowLayoutPanel2.Controls.Clear();
                IList<Sys_shopSort> list = ToolServer.ShopData.GetShopSortsByShopId(_shopId);
                if (list != null && list.Count > 0)
                {
                    foreach (Sys_shopSort shopSort in list)
                    {
                        CheckEdit chkedit = new CheckEdit();
                        chkedit.Width = 200;
                        // The Tag carries the category's Apikey; btnNext_Click later reads it back
                        // with DataConvert.ToInt as the category id.
                        chkedit.Tag = shopSort.Apikey;
                        chkedit.Text = shopSort.Sortname;
                        flowLayoutPanel2.Controls.Add(chkedit);
                    }
                    label6.Visible = false;
                }
                else
                {
                    // The "no category" hint is moved into the empty panel area so it shows where
                    // the checkboxes would have been.
                    label6.Visible = true;
                    label6.Location = new Point(97, 60);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }


            // The image range falls back to 1–5 both when no value is stored and when an empty
            // string was stored.
            textStart.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultConfig", "textStart", "1");
            if (string.IsNullOrEmpty(textStart.Text))
            {
                textStart.Text = "1";
            }
            textEnd.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultConfig", "textEnd", "5");
            if (string.IsNullOrEmpty(textEnd.Text))
            {
                textEnd.Text = "5";
            }

            // This only ever turns the box on. A stored false leaves it in whatever state an
            // earlier ShowView left it.
            var mergeDesc = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "mergeDesc", "false"));
            if (mergeDesc)
            {
                chkMergeDesc.Checked = mergeDesc;
            }
        }

        /// <summary>
        /// 绑定网店
        /// </summary>
        public void BindShop(int sysId)
        {
            //获取图片网店信息
            IList<BeanWithImg> imglist = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { sysId });
            // When the lookup returns null or no shops, the combo keeps its old data source.
            if (imglist != null && imglist.Count > 0)
            {
                // Assigning a new empty list first makes the next assignment a real change of
                // source, so the combo rebinds even if the same list instance comes back.
                imgcmbShopList.DataSource = new List<BeanWithImg>();
                imgcmbShopList.DataSource = imglist;
            }
        }

        /// <summary>
        /// 添加网店
        /// </summary>
        private void lnkAddShop_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            int sysId = 18;
            // The list is rebound only when the presenter reports that a shop was added; on false
            // the current list and selection stay as they are.
            if (DataSetPresenter.AddNewShop(sysId))
            {
                BindShop(sysId);
            }
        }

        /// <summary>
        /// 检查
        /// </summary>
        /// <returns></returns>
        private bool CheckDataHand()
        {
            bool flag = true;

            // Ride and Add are checked only for being non-empty, and only while the formula is on;
            // whether they parse as numbers is not checked here.
            if (chkIsPrice.Checked)
            {
                if (String.IsNullOrEmpty(txtRide.Text))
                {
                    flag = false;
                    XtraMessageBox.Show("倍数不能为空", "提示消息");
                    return flag;
                }
                if (String.IsNullOrEmpty(txtAdd.Text))
                {
                    flag = false;
                    XtraMessageBox.Show("增加的价格最少为0", "提示消息");
                    return flag;
                }
            }

            return flag;
        }

        /// <summary>
        /// 保存配置项
        /// </summary>
        private void SetConfig()
        {
            // Booleans are stored as their string form, which InitView reads back through
            // DataConvert.ToBoolean.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "VDataHandSet", "IsFillCode", DataConvert.ToString(chkIsFillCode.Checked));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "VDataHandSet", "IsPrice", DataConvert.ToString(chkIsPrice.Checked));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "VDataHandSet", "Ride", DataConvert.ToString(txtRide.Text));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "VDataHandSet", "Add", DataConvert.ToString(txtAdd.Text));

            //是否检测重复商品
            string isCheckName = string.Empty;
            // The radio choice is saved as the same three strings InitView matches; if none is
            // checked, an empty string is stored.
            if (rdCancelCheck.Checked)
            {
                isCheckName = "CancelCheck";
            }
            else if (rdCheckItemName.Checked)
            {
                isCheckName = "CheckItemName";
            }
            else if (rdCheckItemCode.Checked)
            {
                isCheckName = "CheckItemCode";
            }
            
            ToolServer.ConfigData.SetUserConfig("AppConfig", "VDataHandSet", "IsCheckItemName", isCheckName);
            // Saves the shop whose categories are shown (_shopId), which can differ from the combo
            // value read later in btnNext_Click.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "VDataHandSet", "GetShopId", _shopId.ToString());

            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "mergeDesc", chkMergeDesc.Checked.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "IsCleanCX", chkCx.Checked.ToString());
        }

        /// <summary>
        /// 倍数验证
        /// </summary>
        private void txtRide_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Lets through only digits and backspace (char 8). A '.' is blocked here too, but the
            // block below can let it through again.
            if ((e.KeyChar > '9' || e.KeyChar < '0') && e.KeyChar != 8)
            {
                e.Handled = true;
            }

            // A dot is accepted only after at least one character and only once. For example ""
            // then '.' is blocked, "1" then '.' gives "1.", and "1.5" then '.' is blocked.
            if (e.KeyChar == '.')
            {
                if (txtRide.Text.Length <= 0)
                {
                    e.Handled = true;
                    return;
                }
                if (txtRide.Text.Contains("."))
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = false;
            }
        }

        /// <summary>
        /// 下一步
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Validation comes first because CheckFanwei and CheckDataHand show their own
            // messages. CheckFanwei also saves the range, so the range is kept even when a later
            // check stops the step.
            if (!CheckFanwei())
            {
                return;
            }

            if (!CheckDataHand())
            {
                return;
            }
            // Settings are saved before the shop checks, so they stay stored even when the user is
            // then told to pick a shop or has hit a limit.
            SetConfig();

            if (imgcmbShopList == null)
            {
                XtraMessageBox.Show("请添加网店", "提示消息");
                return;
            }

            // Rejects an empty or negative selection. A value of 0 passes this check and goes on
            // to the limit checks, which skip ids that are not positive.
            if (string.IsNullOrEmpty(DataConvert.ToString(imgcmbShopList.SelectedValue))
                || DataConvert.ToInt(imgcmbShopList.SelectedValue) < 0)
            {
                XtraMessageBox.Show("请选择上传网店", "提示消息");
                return;
            }

            int GetShopId = DataConvert.ToInt(imgcmbShopList.SelectedValue);

            // The last used shop is remembered only for a non-zero id.
            if (DataConvert.ToInt(imgcmbShopList.SelectedValue) != 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "VDataHandSet", "ShopList", DataConvert.ToString(GetShopId));
            }

            //验证店铺是否有数据限制
            int shopUploadCount = GetWeidianShopUploadCount(GetShopId);
            // The per-shop daily limit defaults to 1000; a configured value of 0 or less turns the
            // check off. For example, with a count of 1000 and a limit of 1000 the upload is
            // refused.
            int maxCount = DataConvert.ToInt(ToolServer.ConfigData.GetSysConfig("AppConfig", "Weidian", "MaxUploadCountByDay", "1000"));
            // GetWeidianShopUploadCount returns 0 when the request fails or the reply is not a
            // success, so in those cases this check does not block.
            if (maxCount > 0 && shopUploadCount >= maxCount)
            {
                XtraMessageBox.Show("当前店铺已达到今天可上传数" + maxCount + "条上限，请明天再来上传！", "提示消息");
                return;
            }

            //验证账号是否重复上传
            int shopUploadCountByRenrafen = GetWeidianShopUploadCountByRenrafen(GetShopId);
            // Same rule as the per-shop check, applied to the count for the logged-in account,
            // with a default limit of 5000.
            int maxCountByRenrafen = DataConvert.ToInt(ToolServer.ConfigData.GetSysConfig("AppConfig", "Weidian", "MaxRenrafenUploadCountByDay", "5000"));
            if (maxCountByRenrafen > 0 && shopUploadCountByRenrafen >= maxCountByRenrafen)
            {
                XtraMessageBox.Show("当前平台账号已达到今天可上传数" + maxCountByRenrafen + "条上限，请明天再来上传！", "提示消息");
                return;
            }

            // All stored category rows are removed first, so the loop below leaves exactly one row
            // per checkbox now in the panel.
            DataSetPresenter.DeleteShopSort();

            foreach (Control c in flowLayoutPanel2.Controls)
            {
                if (c is CheckEdit)
                {
                    CheckEdit chkedit = c as CheckEdit;
                    Sp_shopSort shopSort = new Sp_shopSort();
                    // Each checkbox is stored whether it is ticked or not; Itemid records the
                    // choice as 1 for ticked and 0 for not.
                    shopSort.Shopsortid = DataConvert.ToInt(chkedit.Tag);
                    shopSort.Shopsort = chkedit.Text;
                    if (chkedit.Checked)
                    {
                        shopSort.Itemid = 1;
                    }
                    else
                    {
                        shopSort.Itemid = 0;
                    }
                    DataSetPresenter.InsertShopSort(shopSort);
                }
            }
            // Passes on the combo's value, not _shopId, as the shop for the next step.
            DataSetPresenter.OnNext(GetShopId);
        }

        /// <summary>
        /// 上一步
        /// </summary>
        private void btnBeforeStep_Click(object sender, EventArgs e)
        {
            DataSetPresenter.OnBeforeStep();
        }

        /// <summary>
        /// 加价是否选中状态发生改变
        /// </summary>
        private void chkIsPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIsPrice.Checked)//选择加价
            {
                label3.Enabled = true;
                txtRide.Enabled = true;
                txtAdd.Enabled = true;
            }
            else
            {
                label3.Enabled = false;
                txtRide.Enabled = false;
                txtAdd.Enabled = false;
            }
        }

        /// <summary>
        /// 选择网店发生改变
        /// </summary>
        private void imgcmbShopList_SelectedValueChanged(object sender, EventArgs e)
        {
            // The panel is rebuilt only when the selection really changes. Reselecting the same
            // shop keeps any boxes the user has already ticked.
            if (DataConvert.ToInt(imgcmbShopList.SelectedValue) != _shopId)
            {
                try
                {
                    _shopId = DataConvert.ToInt(imgcmbShopList.SelectedValue);
                    flowLayoutPanel2.Controls.Clear();
                    IList<Sys_shopSort> list = ToolServer.ShopData.GetShopSortsByShopId(_shopId);
                    if (list != null && list.Count > 0)
                    {
                        foreach (Sys_shopSort shopSort in list)
                        {
                            CheckEdit chkedit = new CheckEdit();
                            chkedit.Width = 200;
                            chkedit.Tag = shopSort.Apikey;
                            chkedit.Text = shopSort.Sortname;
                            flowLayoutPanel2.Controls.Add(chkedit);
                        }
                        label6.Visible = false;
                    }
                    else
                    {
                        label6.Visible = true;
                        label6.Location = new Point(97, 60);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            // This also runs when the id is unchanged, so _shopId always ends up matching the
            // current selection.
            _shopId = DataConvert.ToInt(imgcmbShopList.SelectedValue);
        }

        /// <summary>
        /// 刷新店铺基本信息
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Refresh needs a shop that the combo has already reported through
                // SelectedValueChanged.
                if (_shopId == 0)
                {
                    XtraMessageBox.Show("请先选择店铺");
                    return;
                }
                // The panel is cleared before the remote refresh, so if RefreshShopBaseData
                // throws, the panel stays empty and only the log records the error.
                flowLayoutPanel2.Controls.Clear();
                ToolServer.ShopData.RefreshShopBaseData(_shopId);
                IList<Sys_shopSort> list = ToolServer.ShopData.GetShopSortsByShopId(_shopId);
                if (list != null && list.Count > 0)
                {
                    foreach (Sys_shopSort shopSort in list)
                    {
                        CheckEdit chkedit = new CheckEdit();
                        chkedit.Width = 200;
                        chkedit.Tag = shopSort.Apikey;
                        chkedit.Text = shopSort.Sortname;
                        flowLayoutPanel2.Controls.Add(chkedit);
                    }
                    label6.Visible = false;
                }
                else
                {
                    label6.Visible = true;
                    label6.Location = new Point(97, 60);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 判断是否选择范围
        /// </summary>
        /// <returns></returns>
        private bool CheckFanwei()
        {
            // The key filters allow only digits in these boxes, so the text is empty or a digit
            // string.
            int ss = DataConvert.ToInt(textStart.Text.Trim());
            int ee = DataConvert.ToInt(textEnd.Text.Trim());
            if (string.IsNullOrEmpty(textStart.Text.Trim()))
            {
                XtraMessageBox.Show("起始范围不能为空");
                return false;
            }
            if (string.IsNullOrEmpty(textEnd.Text.Trim()))
            {
                XtraMessageBox.Show("结束范围不能为空");
                return false;
            }

            // 0 means "take no images" and is allowed only as 0–0. For example 0–3 is refused
            // here, while 0–0 passes every check below.
            if (ss == 0 || ee == 0)
            {
                if (ss != 0 || ee != 0)
                {
                    XtraMessageBox.Show("抓取主图范围如果输入0，则表示不抓取主图，请同时输入0！");
                    return false;
                }
            }

            // The start may not be past the end and neither bound may exceed 20. For example 2–5
            // passes, 6–3 is refused and 1–21 is refused.
            if (ss > ee || ss > 20 || ee > 20 || string.IsNullOrEmpty(textStart.Text.Trim()) || string.IsNullOrEmpty(textEnd.Text.Trim()))
            {
                XtraMessageBox.Show("抓取主图从第" + ss + " 张-第" + ee + " 张，范围不正确。请重新输入起止范围:范围只能从小到大，并且最多20张");
                return false;
            }

            // The range is saved only after it passes, and InitView reads it back on the next
            // ShowView.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DefaultConfig", "textStart", textStart.Text.Trim());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DefaultConfig", "textEnd", textEnd.Text.Trim());

            return true;

        }

        /// <summary>
        /// Same filter as txtRide_KeyPress but without the decimal-point rule, so image positions
        /// are whole numbers.
        /// </summary>
        private void textStart_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar > '9' || e.KeyChar < '0') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void textEnd_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar > '9' || e.KeyChar < '0') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void imgcmbShopList_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the "新建网店" link 10 px to the right of the combo; for example X 102 plus width
            // 170 puts it at X 282.
            lnkAddShop.Location = new Point(imgcmbShopList.Location.X + imgcmbShopList.Width + 10, lnkAddShop.Location.Y);
        }

        /// <summary>
        /// 获取店铺已上传信息
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        private int GetWeidianShopUploadCount(int shopId)
        {
            // Returns 0 for an id of 0 or less, a missing shop, a shop with no Processname, an
            // empty reply, an unsuccessful reply or any exception.
            int count = 0;
            try
            {
                //获取当然店铺已经上传信息
                if (shopId > 0)
                {
                    WeidianCommon wdCommon = new WeidianCommon();

                    Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                    // The shop's Processname, trimmed, is sent as the openId; a shop without it is
                    // not queried at all.
                    if (shop != null && !string.IsNullOrEmpty(shop.Processname))
                    {
                        string openId = shop.Processname.Trim();

                        // All three entries are signed, but the URL carries only openId,
                        // renrafenUser and the signature, so the password entry goes into the
                        // signature alone.
                        var pa = new Dictionary<string, string>();
                        pa.Add("openId", openId);
                        pa.Add("sszgpassword", "YOUR_SIGN_PASSWORD");
                        pa.Add("renrafenUser", CurrentLoginUser.UserName);
                        string sign = wdCommon.SignRequest(pa);

                        // The query values are joined in unencoded, so an openId or user name
                        // containing '&' or '=' would change the query.
                        string url = "http://upload.example/Handlers/GetWeidianShopHandler.ashx?openId=" + openId + "&renrafenUser=" + CurrentLoginUser.UserName + "&sign=" + sign;
                        CommonApiClient commonApiClient = new CommonApiClient();
                        var json = commonApiClient.Invoke(url);
                        if (!string.IsNullOrEmpty(json))
                        {
                            WeidianUploadInfo resultModel = JsonConvert.DeserializeObject<WeidianUploadInfo>(json);
                            // The count is taken only when the reply says success; otherwise it
                            // stays 0.
                            if (resultModel != null && resultModel.success)
                            {
                                count = resultModel.count;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("上传店铺使用条数失败", ex);
            }
            return count;
        }

        /// <summary>
        /// 获取当然店铺已经上传信息（按账户判断）
        /// </summary>
        private int GetWeidianShopUploadCountByRenrafen(int shopId)
        {
            // Same request flow and the same zero-on-failure rule as GetWeidianShopUploadCount;
            // only the handler path differs, and it returns the count for the account rather than
            // for the shop.
            int count = 0;
            try
            {
                //获取当然店铺已经上传信息
                if (shopId > 0)
                {
                    WeidianCommon wdCommon = new WeidianCommon();

                    Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                    if (shop != null && !string.IsNullOrEmpty(shop.Processname))
                    {
                        string openId = shop.Processname.Trim();

                        var pa = new Dictionary<string, string>();
                        pa.Add("openId", openId);
                        pa.Add("sszgpassword", "YOUR_SIGN_PASSWORD");
                        pa.Add("renrafenUser", CurrentLoginUser.UserName);
                        string sign = wdCommon.SignRequest(pa);

                        // The signature is built from the same three parameters as the per-shop
                        // request, so it is the same for both handlers.
                        string url = "http://upload.example/Handlers/GetWeidianShopByRenrafenHandler.ashx?openId=" + openId + "&renrafenUser=" + CurrentLoginUser.UserName + "&sign=" + sign;
                        CommonApiClient commonApiClient = new CommonApiClient();
                        var json = commonApiClient.Invoke(url);
                        if (!string.IsNullOrEmpty(json))
                        {
                            WeidianUploadInfo resultModel = JsonConvert.DeserializeObject<WeidianUploadInfo>(json);
                            if (resultModel != null && resultModel.success)
                            {
                                count = resultModel.count;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("上传店铺使用条数失败", ex);
            }
            return count;
        }
        
    }
}
