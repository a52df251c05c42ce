/*
 * A modal dialog for reviewing a list of ShieldCheckEntity items one at a time, showing each
 * item's pictures in four panels: main, property, PC detail and mobile detail. ShowView fills the
 * grid with one row per entity, makes the first entity the current _shieldCheckEntity and binds
 * its pictures. Grid clicks and Previous/Next switch the current entity by clearing the panels and
 * rebinding. Each picture is a ShieldOperaView whose replace and delete events edit both the
 * control and the current entity's dictionaries; SaveModify sends them to the presenter. The two
 * bulk buttons collect checked rows, call the presenter on a worker thread, then refetch and
 * rebind through ToolServer.InvokeLabel.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Threading;
#endregion

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    /// <summary>
    /// 图盾快速审核
    /// </summary>
    internal partial class ShieldQuickCheckView : XtraForm, IShieldQuickCheckView, IViewBase
    {
        #region 全局字段
        
        /// <summary>
        /// Holds the very list passed to ShowView or ReBindData, not a copy, so dictionaries
        /// written back by SaveModify land in the caller's entities. Grid rows are mapped back to
        /// entities in it by ItemId.
        /// </summary>
        private IList<ShieldCheckEntity> _tempShieldChkEtyList;//临时查询待编辑图盾实体列表

        /// <summary>
        /// One of the objects inside _tempShieldChkEtyList, so replace and delete edit that list
        /// element directly. It is null only before the first bind or when the list was empty.
        /// </summary>
        private ShieldCheckEntity _shieldCheckEntity;//待编辑图盾实体

        /// <summary>
        /// Set by any replace or delete. Cleared only in SaveModify. While true, closing, clicking
        /// a grid row or pressing Previous or Next first asks whether to save.
        /// </summary>
        private bool _isModify;

        /// <summary>
        /// Keyed by the original PC detail URL with the replacement as value. It is created on the
        /// first detail replace, set back to null by ShowView and ReBindData, and handed to the
        /// presenter on every save.
        /// </summary>
        private Dictionary<string, string> _dicContSourceAndTPic;//含替换后详情图
        /// <summary>
        /// Carries the checked ID list as key and the second ID list as value to a worker thread,
        /// because Thread.Start accepts a single object; each bulk click rebuilds it with exactly
        /// one entry.
        /// </summary>
        private Dictionary<IList<int>, IList<int>> dicDWIdLstAndAllIdLst;//存放待清理商品ID表和全部商品ID表
        /// <summary>
        /// Plays the same role as _dicContSourceAndTPic for the mobile detail panel: created on the
        /// first mobile replace, filled with source-to-target URLs and passed to the presenter on
        /// save.
        /// </summary>
        private Dictionary<string, string> _dicWirelessContSourceAndTPic;//手机端详情时
        #endregion 

        #region 委托

        /// <summary>
        /// Typed delegates let the Bind wrappers hand a method group to Control.Invoke with an
        /// object array of arguments; each matches the signature of its StartBind target exactly.
        /// </summary>
        private delegate void StartBindBindMainPicDelagate(int itemId, Dictionary<string, bool>  mainPicLst);
        /// <summary>
        /// 绑定详情图
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="dicContentPics"></param>
        private delegate void StartBindContentPicDelagate(int itemId, Dictionary<string, string> dicContentPics);
        /// <summary>
        /// 绑定属性图
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="dicSellPro"></param>
        private delegate void StartBindSellProPicDelagate(int itemId, Dictionary<string, string> dicSellPro);

        /// <summary>
        /// 绑定手机端详情
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="dicWContentPics"></param>
        private delegate void StartBindWirelessContPicDelagate(int itemId, Dictionary<string, string> dicWContentPics);
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public ShieldQuickCheckView()
        {
            // The designer setup must run first, since every other member reads the controls it
            // creates.
            InitializeComponent();
            // The form takes the tool's shared icon.
            Icon = ToolServer.ToolBoxIcon;
        }

        #region IShieldQuickCheckView 成员
        /// <summary>
        /// Used by SaveModify and by both batch workers, none of which check it for null, so it
        /// must be assigned before the user can save or start a bulk clear.
        /// </summary>
        public IShieldQuickCheckPresenter ShieldQuickCheckPresenter { get; set; }

        /// <summary>
        /// 显示快速审核窗体
        /// </summary>
        /// <param name="shieldChkEtyList"></param>
        public void ShowView(IList<ShieldCheckEntity> shieldChkEtyList)
        {
            // The binders only append controls, so pictures from an earlier showing are removed
            // first.
            flpMainPics.Controls.Clear();
            flpSellPics.Controls.Clear();
            flpContentPics.Controls.Clear();
            flpContWPics.Controls.Clear();

            //清空gird
            dgvItemInfo.Rows.Clear();
            // Every button starts enabled; the checks below then switch off navigation that has
            // nowhere to go.
            btnClose.Enabled = true;
            btnSave.Enabled = true;
            btnItemPicNext.Enabled = true;
            btnItemPicLast.Enabled = true;
            btnKeyClearSItem.Enabled = true;
            btnKeyClearSPic.Enabled = true;

            // With exactly one item both Previous and Next are off; otherwise only Previous is,
            // because row 0 is the starting selection. Example: four items leave Next on and
            // Previous off.
            if (shieldChkEtyList != null && shieldChkEtyList.Count == 1)
            {
                btnItemPicNext.Enabled = false;
                btnItemPicLast.Enabled = false;
            }
            else
            {
                btnItemPicLast.Enabled = false;
            }

            // A null or empty list returns here, after the clearing above, without opening the
            // dialog.
            if (shieldChkEtyList == null || shieldChkEtyList.Count <= 0)
            {
                return;
            }
            _tempShieldChkEtyList = new List<ShieldCheckEntity>();
            _tempShieldChkEtyList = shieldChkEtyList;


            // The current item and the PC detail replacement map are reset so nothing from an
            // earlier list is saved with the new one.
            _shieldCheckEntity = null;
            _dicContSourceAndTPic = null;
            if (_tempShieldChkEtyList != null && _tempShieldChkEtyList.Count > 0)
            {
                foreach (ShieldCheckEntity shieldChk in _tempShieldChkEtyList)
                {

                    // Rows are added in list order, so at this point a row index equals the
                    // entity's list position.
                    int index = dgvItemInfo.Rows.Add();

                    // Only the first entity, at row 0, becomes the current item.
                    if (_shieldCheckEntity == null && index == 0)
                    {
                        _shieldCheckEntity = new ShieldCheckEntity();
                        _shieldCheckEntity = shieldChk;
                    }

                    // The hidden itemId column is what every later lookup uses to get from a row
                    // back to its entity.
                    var row = dgvItemInfo.Rows[index];
                    row.Cells["itemName"].Value = shieldChk.ItemName;
                    row.Cells["itemId"].Value = shieldChk.ItemId;
                }
                //排序操作
                SortGridRowHeaderIndex(dgvItemInfo);
            }

            // Row 0 is both selected and checked so the highlight, the checkbox and the bound
            // pictures agree when the dialog opens.
            dgvItemInfo.Rows[0].Selected = true;
            ((DataGridViewCheckBoxCell)(dgvItemInfo.Rows[0].Cells["selectd"])).Value = true;
            // Pictures are bound only when the current item has a positive ItemId.
            if (_shieldCheckEntity != null && _shieldCheckEntity.ItemId > 0)
            {
                //临时绑定主图
                BindMainPic(_shieldCheckEntity.ItemId, _shieldCheckEntity.MainPicList);
                //临时绑定属性图
                BindSellProPic(_shieldCheckEntity.ItemId, _shieldCheckEntity.DicSellProPicture);

                //临时绑定详情图
                BindContentPic(_shieldCheckEntity.ItemId, _shieldCheckEntity.DicSourcePicAndSState);

                //临时绑定详情图(手机端)
                BindWirelessContentPic(_shieldCheckEntity.ItemId, _shieldCheckEntity.DicWireSourcePicAndSState);
            }
            // ShowDialog blocks until the form closes, so everything above must be in place first
            // and ShowView returns only when the user is done.
            ShowDialog();
        }
        #endregion
        #region 绑定图盾图片
        /// <summary>
        /// 绑定主图
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="mainPicLst"></param>
        private void BindMainPic(int itemId, Dictionary<string, bool> mainPicLst)
        {
            // When the caller is not on the thread that owns InvokeLabel, binding is marshalled
            // there with a synchronous Invoke. The batch worker threads reach this through
            // ReBindData on that thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                StartBindBindMainPicDelagate startBind = StartBindBindMainPic;
                // Control.Invoke waits until the delegate has run, so the panel is fully filled
                // when this call returns.
                ToolServer.InvokeLabel.Invoke(startBind, new object[] { itemId, mainPicLst });
            }
            else
            {
                // Already on the owning thread, the controls are added directly.
                StartBindBindMainPic(itemId, mainPicLst);
            }
        }
        /// <summary>
        /// 绑定主图
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <param name="mainPicLst"></param>
        private void StartBindBindMainPic(int itemId, Dictionary<string, bool> mainPicLst)
        {
            // A null or empty dictionary adds nothing and leaves the panel as the caller left it.
            if (mainPicLst != null && mainPicLst.Count > 0)
            {
                // Each key is a picture URL and its value the IsShield flag. Main pictures get
                // PicCid 0, which is how the replace and delete handlers route their events back
                // to flpMainPics.
                foreach (KeyValuePair<string, bool> mainPic in mainPicLst)
                {
                    var shieldOperaView = new ShieldOperaView();
                    shieldOperaView.IsShield = mainPic.Value;
                    shieldOperaView.ItemId = itemId;
                    shieldOperaView.PicCid = 0;
                    shieldOperaView.PicUrl = mainPic.Key;
                    // The control reports its ItemId, PicCid and URL back through these two
                    // events, so all editing happens in this form's handlers.
                    shieldOperaView.ClickBtnDelete += shieldOperaView_ClickBtnDelete;
                    shieldOperaView.ClickBtnReplace += shieldOperaView_ClickBtnReplace;

                    flpMainPics.Controls.Add(shieldOperaView);
                }
            }
        }
        /// <summary>
        /// 绑定属性图
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="dicSellPro"></param>
        private void BindSellProPic(int itemId, Dictionary<string, string> dicSellPro)
        {
            // Marshalled the same way as BindMainPic.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                StartBindSellProPicDelagate startBind = StartBindSellProPic;
                ToolServer.InvokeLabel.Invoke(startBind, new object[] { itemId, dicSellPro });
            }
            else
            {
                StartBindSellProPic(itemId, dicSellPro);
            }
        }
        /// <summary>
        /// 绑定属性图
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="dicSellPro"></param>
        private void StartBindSellProPic(int itemId, Dictionary<string, string> dicSellPro)
        {
            if (dicSellPro != null && dicSellPro.Count > 0)
            {
                foreach (KeyValuePair<string, string> sellPro in dicSellPro)
                {
                    // Keys have the form "cid:state" and values are the URL. Example: key "12:1"
                    // gives PicCid 12 and IsShield true, while "12:0" gives IsShield false.
                    string[] key = sellPro.Key.Split(':');
                    if (key != null && key.Length > 0)
                    {
                        var shieldOperaView = new ShieldOperaView();
                        shieldOperaView.IsShield = key[1] == "1" ? true : false;
                        shieldOperaView.ItemId = itemId;
                        // The property id becomes the PicCid; since it is not 0, -1 or -2, replace
                        // and delete fall through to their property branches and match the control
                        // by this id.
                        shieldOperaView.PicCid = DataConvert.ToInt(key[0]);
                        shieldOperaView.PicUrl = sellPro.Value;
                        shieldOperaView.ClickBtnDelete += shieldOperaView_ClickBtnDelete;
                        shieldOperaView.ClickBtnReplace += shieldOperaView_ClickBtnReplace;
                        flpSellPics.Controls.Add(shieldOperaView);
                    }
                }
            }
        }

        /// <summary>
        /// 绑定详情图
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="dicContentPics"></param>
        private void BindContentPic(int itemId, Dictionary<string, string> dicContentPics)
        {
            // Marshalled the same way as BindMainPic.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                StartBindContentPicDelagate startBind = StartBindContentPic;
                ToolServer.InvokeLabel.Invoke(startBind, new object[] { itemId, dicContentPics });
            }
            else
            {
                StartBindContentPic(itemId, dicContentPics);
            }
        }

        /// <summary>
        /// 绑定详情图
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="dicContentPics"></param>
        private void StartBindContentPic(int itemId, Dictionary<string, string> dicContentPics)
        {
            if (dicContentPics != null && dicContentPics.Count > 0)
            {
                foreach (KeyValuePair<string, string> contentPic in dicContentPics)
                {
                    // "-1" is what the delete handler writes for a removed detail picture, so such
                    // entries stay in the dictionary but get no control. "1" means IsShield true;
                    // any other value means false.
                    if (contentPic.Value != "-1")
                    {
                        var shieldOperaView = new ShieldOperaView();
                        shieldOperaView.IsShield = contentPic.Value == "1" ? true : false;
                        shieldOperaView.ItemId = itemId;
                        // PicCid -1 routes this control's events to the PC detail branches.
                        shieldOperaView.PicCid = -1;
                        shieldOperaView.PicUrl = contentPic.Key;
                        shieldOperaView.ClickBtnDelete += shieldOperaView_ClickBtnDelete;
                        shieldOperaView.ClickBtnReplace += shieldOperaView_ClickBtnReplace;

                        flpContentPics.Controls.Add(shieldOperaView);
                    }
                }
            }
        }

        /// <summary>
        /// 绑定手机端详情图
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="dicWContentPics"></param>
        private void BindWirelessContentPic(int itemId, Dictionary<string, string> dicWContentPics)
        {
            // Marshalled the same way as BindMainPic.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                StartBindWirelessContPicDelagate startBind = StartBindWirelessContPic;
                ToolServer.InvokeLabel.Invoke(startBind, new object[] { itemId, dicWContentPics });
            }
            else
            {
                StartBindWirelessContPic(itemId, dicWContentPics);
            }
        }

        /// <summary>
        /// 绑定手机端详情图
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="dicWContentPics"></param>
        private void StartBindWirelessContPic(int itemId, Dictionary<string, string> dicWContentPics)
        {
            if (dicWContentPics != null && dicWContentPics.Count > 0)
            {
                foreach (KeyValuePair<string, string> contentPic in dicWContentPics)
                {
                    // Same state rules as the PC detail binder: "-1" entries are skipped and only
                    // "1" counts as shielded.
                    if (contentPic.Value != "-1")
                    {
                        var shieldOperaView = new ShieldOperaView();
                        shieldOperaView.IsShield = contentPic.Value == "1" ? true : false;
                        shieldOperaView.ItemId = itemId;
                        // PicCid -2 routes this control's events to the mobile detail branches.
                        shieldOperaView.PicCid = -2;
                        shieldOperaView.PicUrl = contentPic.Key;
                        shieldOperaView.ClickBtnDelete += shieldOperaView_ClickBtnDelete;
                        shieldOperaView.ClickBtnReplace += shieldOperaView_ClickBtnReplace;

                        flpContWPics.Controls.Add(shieldOperaView);
                    }
                }
            }
        }
        #endregion
        #region 窗体事件
        #region 默认执行
        /// <summary>
        /// 行列重新排序
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbering starts at 1 and counts only visible rows.
            int countIndex = 1;//DataGridView索引从0开始，可以理解为列表不被隐藏的第几行
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                // Hidden rows are skipped so the numbers stay contiguous: with rows 0 and 2
                // visible and row 1 hidden, the headers read "1" and "2".
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].HeaderCell.Value = countIndex.ToString();
                    countIndex = countIndex + 1;
                }
            }
            // Clearing CurrentCell leaves no cell active after the rows have been rebuilt.
            dgvGrid.CurrentCell = null;
        }
        #endregion
        #region 图片替换、删除初始化
        /// <summary>
        /// 替换原图
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="sourceUrl"></param>
        /// <param name="targetUrl"></param>
        private void shieldOperaView_ClickBtnReplace(int itemId, int picCId, string sourceUrl, string targetUrl)
        {
            //替换主图
            if (picCId == 0)
            {
                // PicCid picks the panel: 0 main, -1 PC detail, -2 mobile detail, anything else a
                // property picture id. In each branch only the first matching control is changed.
                for (int i = 0; i < flpMainPics.Controls.Count; i++)
                {
                    var shieldOperaView = flpMainPics.Controls[i] as ShieldOperaView;
                    // The match uses Contains rather than equality, so a sourceUrl that is part of
                    // a longer stored URL also matches.
                    if (shieldOperaView.ItemId == itemId && shieldOperaView.PicUrl.Contains(sourceUrl))
                    {
                        _isModify = true;
                        // A replaced picture is shown as not shielded and now displays the target
                        // URL.
                        shieldOperaView.IsShield = false;
                        shieldOperaView.PicUrl = targetUrl;

                        // The entity is updated only while it still holds sourceUrl as a key.
                        if (_shieldCheckEntity != null && _shieldCheckEntity.MainPicList != null && _shieldCheckEntity.MainPicList.Count > 0 && _shieldCheckEntity.MainPicList.ContainsKey(sourceUrl))
                        {
                            // The dictionary is rebuilt with the sourceUrl key renamed to
                            // targetUrl and its flag set to false; other entries keep their
                            // values. Example: {a: true, b: true} with a replaced by x becomes {x:
                            // false, b: true}.
                            _shieldCheckEntity.MainPicList = _shieldCheckEntity.MainPicList.ToDictionary(k => k.Key == sourceUrl ? targetUrl : k.Key, k => (k.Value && k.Key == sourceUrl) ? false : k.Value);
                        }
                        // The loop stops at the first matching control, so only one picture
                        // changes per click.
                        break;
                    }
                }
            }
            else if (picCId == -1)//替换详情图
            {
                for (int i = 0; i < flpContentPics.Controls.Count; i++)
                {
                    var shieldOperaView = flpContentPics.Controls[i] as ShieldOperaView;
                    if (shieldOperaView.ItemId == itemId && shieldOperaView.PicUrl.Contains(sourceUrl))
                    {
                        // The replacement map is created on first use, as ShowView leaves it null.
                        if (_dicContSourceAndTPic == null)
                        {
                            _dicContSourceAndTPic = new Dictionary<string, string>();
                        }
                        _isModify = true;
                        shieldOperaView.IsShield = false;
                        shieldOperaView.PicUrl = targetUrl;

                        if (_shieldCheckEntity != null && _shieldCheckEntity.DicSourcePicAndSState != null && _shieldCheckEntity.DicSourcePicAndSState.Count > 0 && _shieldCheckEntity.DicSourcePicAndSState.ContainsKey(sourceUrl))
                        {
                            // The detail state map gets the same key rename, and the replaced
                            // entry's "1" becomes "0". Example: {a: "1", b: "0"} with a replaced
                            // by x becomes {x: "0", b: "0"}.
                            _shieldCheckEntity.DicSourcePicAndSState = _shieldCheckEntity.DicSourcePicAndSState.ToDictionary(k => k.Key == sourceUrl ? targetUrl : k.Key, k => k.Value == "1" && k.Key == sourceUrl ? "0" : k.Value);

                            if (_dicContSourceAndTPic != null)
                            {
                                // The indexer overwrites rather than throws, so recording the same
                                // source URL again keeps only the latest target.
                                _dicContSourceAndTPic[sourceUrl] = targetUrl;
                            }
                        }
                        break;
                    }
                }
            }
            else if (picCId == -2)//替换手机端详情图
            {
                for (int i = 0; i < flpContWPics.Controls.Count; i++)
                {
                    var shieldOperaView = flpContWPics.Controls[i] as ShieldOperaView;
                    if (shieldOperaView.ItemId == itemId && shieldOperaView.PicUrl.Contains(sourceUrl))
                    {
                        if (_dicWirelessContSourceAndTPic == null)
                        {
                            // The mobile replacement map is also created on first use.
                            _dicWirelessContSourceAndTPic = new Dictionary<string, string>();
                        }
                        _isModify = true;
                        shieldOperaView.IsShield = false;
                        shieldOperaView.PicUrl = targetUrl;

                        if (_shieldCheckEntity != null && _shieldCheckEntity.DicWireSourcePicAndSState != null && _shieldCheckEntity.DicWireSourcePicAndSState.Count > 0 && _shieldCheckEntity.DicWireSourcePicAndSState.ContainsKey(sourceUrl))
                        {
                            // Same rename and "1" to "0" change as the PC detail branch, applied
                            // to the mobile state map.
                            _shieldCheckEntity.DicWireSourcePicAndSState = _shieldCheckEntity.DicWireSourcePicAndSState.ToDictionary(k => k.Key == sourceUrl ? targetUrl : k.Key, k => k.Value == "1" && k.Key == sourceUrl ? "0" : k.Value);

                            if (_dicWirelessContSourceAndTPic != null)
                            {
                                // Recorded under the source URL for the presenter, overwriting any
                                // earlier target for it.
                                _dicWirelessContSourceAndTPic[sourceUrl] = targetUrl;
                            }
                        }
                        break;
                    }
                }
            }
            else//替换属性图
            {
                // Property pictures are matched by PicCid, since the property id identifies the
                // picture inside one item.
                for (int i = 0; i < flpSellPics.Controls.Count; i++)
                {
                    var shieldOperaView = flpSellPics.Controls[i] as ShieldOperaView;
                    if (shieldOperaView.ItemId == itemId && shieldOperaView.PicCid == picCId)
                    {
                        _isModify = true;
                        // The old state is read before IsShield is cleared because it forms part
                        // of the dictionary key.
                        string state = shieldOperaView.IsShield ? "1" : "0";
                        shieldOperaView.IsShield = false;
                        shieldOperaView.PicUrl = targetUrl;

                        if (_shieldCheckEntity != null && _shieldCheckEntity.DicSellProPicture != null && _shieldCheckEntity.DicSellProPicture.Count > 0 && _shieldCheckEntity.DicSellProPicture.ContainsKey(picCId + ":" + state))
                        {
                            // The key "cid:state" becomes "cid:0" and every value equal to
                            // sourceUrl becomes targetUrl. Example: "12:1" mapped to a, with a
                            // replaced by x, becomes "12:0" mapped to x.
                            _shieldCheckEntity.DicSellProPicture = _shieldCheckEntity.DicSellProPicture.ToDictionary(k => k.Key == (picCId + ":" + state) ? (picCId + ":0") : k.Key, k => k.Value == sourceUrl ? targetUrl : k.Value);
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="sourceUrl"></param>
        private void shieldOperaView_ClickBtnDelete(int itemId, int picCId, string sourceUrl)
        {
            // Same routing by PicCid as the replace handler: 0 main, -1 PC detail, -2 mobile
            // detail, otherwise property.
            if (picCId == 0)
            {
                for (int i = 0; i < flpMainPics.Controls.Count; i++)
                {
                    var shieldOperaView = flpMainPics.Controls[i] as ShieldOperaView;
                    if (shieldOperaView.ItemId == itemId && shieldOperaView.PicUrl.Contains(sourceUrl))
                    {
                        _isModify = true;
                        // The control leaves the panel but the variable still holds it, so its
                        // PicUrl can be used for the dictionary update below.
                        flpMainPics.Controls.Remove(shieldOperaView);

                        if (_shieldCheckEntity != null && _shieldCheckEntity.MainPicList != null && _shieldCheckEntity.MainPicList.Count > 0 && _shieldCheckEntity.MainPicList.ContainsKey(shieldOperaView.PicUrl))
                        {
                            // Main picture entries are removed from the dictionary entirely.
                            _shieldCheckEntity.MainPicList.Remove(shieldOperaView.PicUrl);
                        }

                        break;
                    }
                }
            }
            else if (picCId == -1)
            {
                for (int i = 0; i < flpContentPics.Controls.Count; i++)
                {
                    var shieldOperaView = flpContentPics.Controls[i] as ShieldOperaView;
                    if (shieldOperaView.ItemId == itemId && shieldOperaView.PicUrl.Contains(sourceUrl))
                    {
                        _isModify = true;
                        flpContentPics.Controls.Remove(shieldOperaView);
                        if (_shieldCheckEntity != null && _shieldCheckEntity.DicSourcePicAndSState != null && _shieldCheckEntity.DicSourcePicAndSState.Count > 0 && _shieldCheckEntity.DicSourcePicAndSState.ContainsKey(shieldOperaView.PicUrl))
                        {
                            // PC detail entries are kept with state "-1" rather than removed; the
                            // binder skips "-1", so the picture stays hidden after a rebind while
                            // the presenter still receives the entry.
                            _shieldCheckEntity.DicSourcePicAndSState[shieldOperaView.PicUrl] = "-1";
                        }
                        break;
                    }
                }
            }
            else if (picCId == -2)
            {
                for (int i = 0; i < flpContWPics.Controls.Count; i++)
                {
                    var shieldOperaView = flpContWPics.Controls[i] as ShieldOperaView;
                    if (shieldOperaView.ItemId == itemId && shieldOperaView.PicUrl.Contains(sourceUrl))
                    {
                        _isModify = true;
                        flpContWPics.Controls.Remove(shieldOperaView);
                        if (_shieldCheckEntity != null && _shieldCheckEntity.DicWireSourcePicAndSState != null && _shieldCheckEntity.DicWireSourcePicAndSState.Count > 0 && _shieldCheckEntity.DicWireSourcePicAndSState.ContainsKey(shieldOperaView.PicUrl))
                        {
                            // Mobile detail entries are likewise marked "-1" instead of being
                            // removed.
                            _shieldCheckEntity.DicWireSourcePicAndSState[shieldOperaView.PicUrl] = "-1";
                        }
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < flpSellPics.Controls.Count; i++)
                {
                    var shieldOperaView = flpSellPics.Controls[i] as ShieldOperaView;
                    if (shieldOperaView.ItemId == itemId && shieldOperaView.PicCid == picCId)
                    {
                        _isModify = true;
                        flpSellPics.Controls.Remove(shieldOperaView);
                        // The state is read from the removed control to rebuild its key. Example:
                        // PicCid 12 shown as shielded removes "12:1".
                        string state = shieldOperaView.IsShield ? "1" : "0";
                        if (_shieldCheckEntity != null && _shieldCheckEntity.DicSellProPicture != null && _shieldCheckEntity.DicSellProPicture.Count > 0 && _shieldCheckEntity.DicSellProPicture.ContainsKey(picCId + ":" + state))
                        {
                            _shieldCheckEntity.DicSellProPicture.Remove(picCId + ":" + state);
                        }
                        break;
                    }
                }
            }
        }
#endregion
#region 底部按钮事件
    private void btnClose_Click(object sender, EventArgs e)
        {
            // With unsaved edits the user is asked first; answering No skips the save but still
            // closes.
            if (_isModify)
            {
                DialogResult res=DevExpress.XtraEditors.XtraMessageBox.Show("检测到上一个商品做了修改，是否保存!","提示",MessageBoxButtons.YesNo);
                if (DialogResult.Yes==res)
                {
                    SaveModify();
                }
            }
            // Closing the form ends the ShowDialog call in ShowView.
            Close();
        }
        /// <summary>
        /// 商品名称列表选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
    private void dgvItemInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The save prompt runs for every cell content click, checkbox clicks included.
            if (_isModify)
            {
                DialogResult res = DevExpress.XtraEditors.XtraMessageBox.Show("检测到上一个商品做了修改，是否保存!", "提示", MessageBoxButtons.YesNo);
                if (DialogResult.Yes == res)
                {
                    SaveModify();
                }
            }
        // Checkbox clicks only sync row highlighting to the checkboxes, so several rows can be
        // checked for the bulk buttons without changing the shown item.
        if (e.ColumnIndex==0 && e.RowIndex!=-1)
        {
            foreach (DataGridViewRow row in dgvItemInfo.Rows)
            {
                // EditedFormattedValue includes the click still being edited, whereas Value would
                // still hold the checkbox's previous state at this point.
                if (row.Cells["selectd"].EditedFormattedValue.ToString()=="True")
                {
                    row.Selected = true;
                }
                else
                {
                    row.Selected = false;
                }         
            }
        }
        else
        {
            // Clicks on headers, with index -1, are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // The panels are emptied and buttons disabled while the new item loads; BtnEnabledTrue
            // restores the buttons afterwards.
            BtnEnabledFlase();
            // Clicking a name leaves that row as the only checked one, which drops any multi-check
            // made for the bulk buttons.
            foreach (DataGridViewRow row in dgvItemInfo.Rows)
            {
                row.Cells["selectd"].Value = false;
            }
            dgvItemInfo.Rows[e.RowIndex].Selected = true;
            ((DataGridViewCheckBoxCell)(dgvItemInfo.Rows[e.RowIndex].Cells["selectd"])).Value = true;

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // The row's hidden itemId is the key into _tempShieldChkEtyList.
            int selItemId = DataConvert.ToInt(dgvItemInfo.Rows[e.RowIndex].Cells["itemId"].Value);
            if(selItemId>0 && _tempShieldChkEtyList!=null && _tempShieldChkEtyList.Count>0)
            {
                try
                {
                    var filterList = _tempShieldChkEtyList as List<ShieldCheckEntity>;
                    // First throws when no entity has this id; the empty catch then leaves the
                    // panels empty and the current item unchanged.
                    ShieldCheckEntity shieldCheckEty = filterList.Where(a => a.ItemId == selItemId).First();
                    if (shieldCheckEty != null && shieldCheckEty.ItemId > 0)
                    {
                        _shieldCheckEntity = new ShieldCheckEntity();
                        _shieldCheckEntity = shieldCheckEty;
                        RefreshFLPControls();
                    }
                }
                catch (Exception)
                {

                }
            }

            // Buttons are re-enabled and then navigation is trimmed by position: one row turns
            // both off, the last row turns Next off, row 0 turns Previous off. Example: with 5
            // rows, clicking row 4 turns Next off.
            BtnEnabledTrue();
            if (dgvItemInfo.Rows!=null&& dgvItemInfo.Rows.Count==1)
            {
                btnItemPicLast.Enabled = false;
                btnItemPicNext.Enabled = false;
            }
            else if (dgvItemInfo.Rows != null && e.RowIndex == dgvItemInfo.Rows.Count-1)
            {
                btnItemPicNext.Enabled = false;       
            }
            else if (e.RowIndex == 0)
            {
                btnItemPicLast.Enabled = false;
            }
        }

        }
    #region btn控件控制
        /// <summary>
        /// Besides disabling all six buttons this clears all four panels, so callers that rebind
        /// afterwards start from empty panels. The grid itself stays enabled.
        /// </summary>
        private void BtnEnabledFlase()
        {
            flpMainPics.Controls.Clear();
            flpSellPics.Controls.Clear();
            flpContentPics.Controls.Clear();
            flpContWPics.Controls.Clear();
            btnItemPicLast.Enabled = false;
            btnItemPicNext.Enabled = false;
            btnKeyClearSPic.Enabled = false;
            btnKeyClearSItem.Enabled = false;
            btnSave.Enabled = false;
            btnClose.Enabled = false;
        }
        /// <summary>
        /// All six buttons are enabled without regard to position; callers then switch off Previous
        /// or Next as needed.
        /// </summary>
        private void BtnEnabledTrue()
        {
            btnItemPicLast.Enabled = true;
            btnItemPicNext.Enabled = true;
            btnKeyClearSPic.Enabled = true;
            btnKeyClearSItem.Enabled =true;
            btnSave.Enabled = true;
            btnClose.Enabled = true;
        }
#endregion
        /// <summary>
        /// 重新绑定图片控件
        /// </summary>
        private void RefreshFLPControls()
        {

            // Binds the current item's four picture sets. Binding appends, so the panels must
            // already be cleared, which BtnEnabledFlase does on every path that reaches here.
            if (_shieldCheckEntity != null && _shieldCheckEntity.ItemId > 0)
            {
                //临时绑定主图
                BindMainPic(_shieldCheckEntity.ItemId, _shieldCheckEntity.MainPicList);
                //临时绑定属性图
                BindSellProPic(_shieldCheckEntity.ItemId, _shieldCheckEntity.DicSellProPicture);

                //临时绑定详情图
                BindContentPic(_shieldCheckEntity.ItemId, _shieldCheckEntity.DicSourcePicAndSState);

                //临时绑定详情图(手机端)
                BindWirelessContentPic(_shieldCheckEntity.ItemId, _shieldCheckEntity.DicWireSourcePicAndSState);
            }
        }
        /// <summary>
        /// 保存替换记录
        /// </summary>
        private void SaveModify()
        {
            // The flag is cleared before the presenter call, so after a failed save the form no
            // longer prompts about those edits.
            _isModify = false;
            // The current entity already carries replaced URLs and "-1" deletions in its
            // dictionaries; the two maps add the source-to-target pairs for PC and mobile detail
            // pictures.
            if (ShieldQuickCheckPresenter.SaveShieldResBySCE(_shieldCheckEntity, _dicContSourceAndTPic, _dicWirelessContSourceAndTPic))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已保存");
                //保存成功后同步临时实体
                foreach (ShieldCheckEntity shieldChk in _tempShieldChkEtyList)
                {
                    // The list entry is found by ItemId and its four dictionaries are assigned
                    // from the current entity, sharing the same instances.
                    if (shieldChk.ItemId == _shieldCheckEntity.ItemId)
                    {
                        shieldChk.MainPicList = _shieldCheckEntity.MainPicList;
                        shieldChk.DicSellProPicture = _shieldCheckEntity.DicSellProPicture;
                        shieldChk.DicSourcePicAndSState = _shieldCheckEntity.DicSourcePicAndSState;
                        shieldChk.DicWireSourcePicAndSState = _shieldCheckEntity.DicWireSourcePicAndSState;
                        break;
                    }
                }
            }
            else
            {
                // On failure the edits remain in the in-memory entity and can be saved again.
                DevExpress.XtraEditors.XtraMessageBox.Show("保存失败");
            }
        }
        /// <summary>
        /// 点击上一条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItemPicLast_Click(object sender, EventArgs e)
        {
            // Previous and Next ask about unsaved changes before leaving the item.
            if (_isModify)
            {
                DialogResult res = DevExpress.XtraEditors.XtraMessageBox.Show("检测到上一个商品做了修改，是否保存!", "提示", MessageBoxButtons.YesNo);
                if (DialogResult.Yes == res)
                {
                    SaveModify();
                }
            }
            // Previous is disabled at once so a second click cannot start while this one runs.
            btnItemPicLast.Enabled = false;
            try
            {
                BtnEnabledFlase();
                // GetSelectdIndex finds the row of the current item, not the grid's highlighted
                // row.
                int index = GetSelectdIndex();
                // Every row is unchecked and unhighlighted so only the target row ends up marked.
                foreach (DataGridViewRow row in dgvItemInfo.Rows)
                {
                    row.Cells["selectd"].Value = false;
                    row.Selected = false;
                }
                // At row 0 there is no row above, so Previous stays off.
                if (index == 0)
                {
                    btnItemPicLast.Enabled = false;
                    btnItemPicNext.Enabled = true;

                }
                else
                {
                    btnItemPicNext.Enabled = true;
                    btnItemPicLast.Enabled = true;
                    // The row above is highlighted before the current item changes.
                    dgvItemInfo.Rows[index].Selected = false;
                    dgvItemInfo.Rows[index - 1].Selected = true;
                    // GetSelectdIndex still returns the old row here, because the current item has
                    // not changed yet; an old index of 1 means moving to row 0, so Previous is
                    // switched off.
                    if (GetSelectdIndex()-1==0)
                    {
                        btnItemPicLast.Enabled = false;
                        btnItemPicNext.Enabled = true;
                    }
                }
                ((DataGridViewCheckBoxCell)(dgvItemInfo.Rows[index].Cells["selectd"])).Value = false;
                ((DataGridViewCheckBoxCell)(dgvItemInfo.Rows[index - 1].Cells["selectd"])).Value = true;

                // ChangeThisPageInfo works on the row after its argument, so index minus 2 targets
                // the row above. Example: from row 3, ChangeThisPageInfo(1) loads row 2.
                ChangeThisPageInfo(index - 2);
            }
            catch (Exception ex)
            {
                // Any exception during the move is logged and the click ends.
                Log.WriteLog("点击上一条出错!" + ex);
            }
        }
        /// <summary>
        /// 点击下一条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItemPicNext_Click(object sender, EventArgs e)
        {
            // Same unsaved-changes prompt as Previous.
            if (_isModify)
            {
                DialogResult res = DevExpress.XtraEditors.XtraMessageBox.Show("检测到上一个商品做了修改，是否保存!", "提示", MessageBoxButtons.YesNo);
                if (DialogResult.Yes == res)
                {
                    SaveModify();
                }
            }
            try
            {
                BtnEnabledFlase();
                // The current item's row, before moving.
                int index = GetSelectdIndex();
                foreach (DataGridViewRow row in dgvItemInfo.Rows)
                {
                    row.Cells["selectd"].Value = false;
                    row.Selected = false;
                }
                int rowCount = dgvItemInfo.Rows.Count;
                // On the last row Next stays off and Previous on.
                if (index == rowCount - 1)
                {
                    btnItemPicNext.Enabled = false;
                    btnItemPicLast.Enabled = true;
                }
                else
                {
                    btnItemPicNext.Enabled = true;
                    btnItemPicLast.Enabled = true;
                    dgvItemInfo.Rows[index].Selected = false;
                    dgvItemInfo.Rows[index + 1].Selected = true;
                    // GetSelectdIndex still reports the old row here, so comparing with rowCount
                    // minus 2 detects a move onto the last row. Example: with 5 rows and old index
                    // 3, Next is switched off.
                    if (GetSelectdIndex() == rowCount - 2)
                    {
                        btnItemPicNext.Enabled = false;
                        btnItemPicLast.Enabled = true;
                    }
                }
                ((DataGridViewCheckBoxCell)(dgvItemInfo.Rows[index].Cells["selectd"])).Value = false;
                ((DataGridViewCheckBoxCell)(dgvItemInfo.Rows[index + 1].Cells["selectd"])).Value = true;
                // ChangeThisPageInfo loads the row after its argument. Example: from row 2 it
                // loads row 3.
                ChangeThisPageInfo(index);
            }
            catch (Exception ex)
            {
                Log.WriteLog("点击下一条出错!" + ex);
            }
        }
        /// <summary>
        /// 获取 选中行
        /// </summary>
        /// <returns></returns>
        private int GetSelectdIndex()
        {
            // Falls back to 0 when no row's itemId matches the current item.
            int selIndex = 0;
            foreach (DataGridViewRow row in dgvItemInfo.Rows)
            {
                // Rows are compared by ItemId against _shieldCheckEntity, which must be set before
                // this is called.
                if (DataConvert.ToInt(row.Cells["itemId"].Value) == _shieldCheckEntity.ItemId)
                {
                    selIndex = row.Index;
                    break;
                }
            }
            return selIndex;
        }
        /// <summary>
        /// 改变页面信息
        /// </summary>
        /// <param name="index"></param>
        private void ChangeThisPageInfo(int index)
        {
            // The argument is one less than the target row, so index + 1 is the row being loaded.
            dgvItemInfo.Rows[index + 1].Selected = true;
            ((DataGridViewCheckBoxCell)(dgvItemInfo.Rows[index+1].Cells["selectd"])).Value = true;
            // The target row's hidden itemId selects the entity to show.
            int selItemId = DataConvert.ToInt(dgvItemInfo.Rows[index+1].Cells["itemId"].Value);
            if (selItemId > 0 && _tempShieldChkEtyList != null && _tempShieldChkEtyList.Count > 0)
            {
                try
                {
                    var filterList = _tempShieldChkEtyList as List<ShieldCheckEntity>;
                    // First throws when no entity matches; the empty catch then leaves the panels
                    // empty and the current item unchanged.
                    ShieldCheckEntity shieldCheckEty = filterList.Where(a => a.ItemId == selItemId).First();
                    if (shieldCheckEty != null && shieldCheckEty.ItemId > 0)
                    {
                        _shieldCheckEntity = new ShieldCheckEntity();
                        _shieldCheckEntity = shieldCheckEty;
                        // The panels were cleared by BtnEnabledFlase in the calling handler, so
                        // this binding starts from empty panels.
                        RefreshFLPControls();
                        // Renumbering also clears CurrentCell, leaving no active cell after the
                        // move.
                        SortGridRowHeaderIndex(dgvItemInfo);//重新排序
                    }
                }
                catch (Exception)
                {

                }
            }
            // All buttons come back on and are then trimmed for the target position.
            BtnEnabledTrue(); 
            // A target of row 0 turns Previous off; an index equal to row count minus 2 means the
            // target is the last row and turns Next off. Example: with 5 rows and index 3, row 4
            // is loaded and Next is off.
            if (index + 1 == 0)
            {
                btnItemPicLast.Enabled = false;
                btnItemPicNext.Enabled = true;   
            }
            else if (index == dgvItemInfo.Rows.Count - 2)
            {
                btnItemPicNext.Enabled = false;
                btnItemPicLast.Enabled = true;
            }
        }
        /// <summary>
        /// 重新绑定
        /// </summary>
        /// <param name="shieldChkEtyList"></param>
        private void ReBindData(IList<ShieldCheckEntity> shieldChkEtyList)
        {
            // Same setup as ShowView, but it reselects the first returned item and does not open
            // the dialog. The batch worker threads run it on InvokeLabel's thread.
            flpMainPics.Controls.Clear();
            flpSellPics.Controls.Clear();
            flpContentPics.Controls.Clear();
            flpContWPics.Controls.Clear();
            //清空gird
            dgvItemInfo.Rows.Clear();
            btnClose.Enabled = true;
            btnSave.Enabled = true;
            btnItemPicNext.Enabled = true;
            btnItemPicLast.Enabled = true;
            btnKeyClearSItem.Enabled = true;
            btnKeyClearSPic.Enabled = true;
            // Both batch workers check that the result list is non-empty before calling this.
            if (shieldChkEtyList.Count == 1)
            {
                btnItemPicNext.Enabled = false;
                btnItemPicLast.Enabled = false;
            }
            else
            {
                btnItemPicLast.Enabled = false;
            }
            if (shieldChkEtyList == null || shieldChkEtyList.Count <= 0)
            {
                return;
            }
            _tempShieldChkEtyList = new List<ShieldCheckEntity>();
            // The refetched list replaces the earlier one, so later grid lookups and saves use the
            // new entities.
            _tempShieldChkEtyList = shieldChkEtyList;


            _shieldCheckEntity = null;
            // The PC detail replacement map is reset along with the current item.
            _dicContSourceAndTPic = null;
            if (_tempShieldChkEtyList != null && _tempShieldChkEtyList.Count > 0)
            {
                foreach (ShieldCheckEntity shieldChk in _tempShieldChkEtyList)
                {

                    int index = dgvItemInfo.Rows.Add();

                    // As in ShowView, the first returned entity becomes the current item.
                    if (_shieldCheckEntity == null && index == 0)
                    {
                        _shieldCheckEntity = new ShieldCheckEntity();
                        _shieldCheckEntity = shieldChk;
                    }

                    var row = dgvItemInfo.Rows[index];
                    row.Cells["itemName"].Value = shieldChk.ItemName;
                    row.Cells["itemId"].Value = shieldChk.ItemId;
                }
                //排序操作
                SortGridRowHeaderIndex(dgvItemInfo);
            }
            // The current item's row is found by ItemId to highlight and check it; in a freshly
            // built grid this is row 0.
            if (_shieldCheckEntity != null && _shieldCheckEntity.ItemId > 0)
            {
                //当前商品加入选中
                foreach (DataGridViewRow row in dgvItemInfo.Rows)
                {
                    if (DataConvert.ToInt(row.Cells["itemId"].Value) == _shieldCheckEntity.ItemId)
                    {
                        row.Selected = true;
                        ((DataGridViewCheckBoxCell)(row.Cells["selectd"])).Value = true;
                        break;
                    }
                }
                //临时绑定主图
                BindMainPic(_shieldCheckEntity.ItemId, _shieldCheckEntity.MainPicList);
                //临时绑定属性图
                BindSellProPic(_shieldCheckEntity.ItemId, _shieldCheckEntity.DicSellProPicture);

                //临时绑定详情图
                BindContentPic(_shieldCheckEntity.ItemId, _shieldCheckEntity.DicSourcePicAndSState);

                //临时绑定详情图(手机端)
                BindWirelessContentPic(_shieldCheckEntity.ItemId, _shieldCheckEntity.DicWireSourcePicAndSState);
            }
        }
#endregion
#region 其他
        /// <summary>
        /// 主图面板获取焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flpMainPics_Click(object sender, EventArgs e)
        {
            // Clicking the panel's background gives it focus.
            flpMainPics.Focus();
        }
        /// <summary>
        /// 属性图面板获取焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flpSellPics_Click(object sender, EventArgs e)
        {
            // Clicking the panel's background gives it focus.
            flpSellPics.Focus();
        }
        /// <summary>
        /// 详情图面板获取焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flpContentPics_Click(object sender, EventArgs e)
        {
            // Clicking the panel's background gives it focus.
            flpContentPics.Focus();
        }
#endregion
#region 按钮
#region 第一排按钮
        /// <summary>
        /// 清除勾选商品的图盾图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKeyClearSPic_Click(object sender, EventArgs e)
        {
            // Both lists stay null when the grid has no rows, which the check below turns into the
            // prompt to check items first.
            IList<int> allItemIdLst = null;//dgv里所有Id
            IList<int> picDelItemIdLst = null;//待清理Id
            if (dgvItemInfo.Rows != null&& dgvItemInfo.Rows.Count>0)
            {
                picDelItemIdLst = new List<int>();
                allItemIdLst = new List<int>();
                foreach (DataGridViewRow row in dgvItemInfo.Rows)
                {
                    // EditedFormattedValue is read so a checkbox still being edited counts with
                    // its new state.
                    if (row.Cells["selectd"].EditedFormattedValue.ToString() == "True")
                    {
                        picDelItemIdLst.Add(DataConvert.ToInt(row.Cells["itemId"].Value));
                    }
                    // Every row, checked or not, goes into allItemIdLst, so the refetch after
                    // clearing rebuilds the grid with all items.
                    allItemIdLst.Add(DataConvert.ToInt(row.Cells["itemId"].Value));
                }
            }
            try
            {
                if (picDelItemIdLst == null || picDelItemIdLst.Count <= 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请先勾选需要一键清理图盾的商品!");
                    return;
                }

                // Controls that could change the selection or start another operation are
                // disabled; Close stays enabled.
                btnItemPicLast.Enabled = false;
                btnItemPicNext.Enabled = false;
                btnSave.Enabled = false;
                btnKeyClearSPic.Enabled = false;
                btnKeyClearSItem.Enabled = false;
                dgvItemInfo.Enabled = false;
                dicDWIdLstAndAllIdLst = new Dictionary<IList<int>, IList<int>>();
                // A single entry pairs the list to clean with the list to refetch.
                dicDWIdLstAndAllIdLst[picDelItemIdLst] = allItemIdLst;
                // CheckForIllegalCrossThreadCalls is a static setting; setting it to false
                // switches off the cross-thread access check for every control in the process.
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                Thread th = new Thread(BatchClearItemShieldPic);
                // The worker runs in a single-threaded apartment.
                th.SetApartmentState(ApartmentState.STA);
                // Start returns at once; the grid and buttons stay disabled until the worker
                // re-enables them.
                th.Start(dicDWIdLstAndAllIdLst);
            }
            catch (Exception exp)
            {
                // A failure before the thread starts is logged and reported to the user.
                Renrafen.CommonUtil.Log.WriteLog("获取商品数据出现异常!" + exp);
                DevExpress.XtraEditors.XtraMessageBox.Show("获取数据出现异常！请联系开发人员", "提示信息");
            }
            finally
            {
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    System.Threading.Thread.CurrentThread.Abort();
                }
            }
        }
        /// <summary>
        /// 一键删除商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKeyClearSItem_Click(object sender, EventArgs e)
        {
            // Rows left unchecked are the items that will remain after deletion and be refetched.
            IList<int> allItemIdLst = null;//dgv里未勾选的Id
            IList<int> itemDelItemIdLst = null;//待删除Id
            if (dgvItemInfo.Rows != null && dgvItemInfo.Rows.Count > 0)
            {
                itemDelItemIdLst = new List<int>();
                allItemIdLst = new List<int>();
                foreach (DataGridViewRow row in dgvItemInfo.Rows)
                {
                    // EditedFormattedValue counts a checkbox that is still being edited with its
                    // new state.
                    if (row.Cells["selectd"].EditedFormattedValue.ToString() == "True")
                    {
                        itemDelItemIdLst.Add(DataConvert.ToInt(row.Cells["itemId"].Value));
                    }
                    else
                    {
                        allItemIdLst.Add(DataConvert.ToInt(row.Cells["itemId"].Value));
                    }
                }
            }
            try
            {
                if (itemDelItemIdLst == null || itemDelItemIdLst.Count <= 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请先勾选需要一键删除图盾的商品!");
                    return;
                }
                // When every row is checked the remaining list is empty, so the sentinel 0 is
                // added; BatchClearShieldItem reads a list of exactly one 0 as no items left.
                // Example: 3 rows all checked give 3 IDs to delete and a remaining list of [0].
                if (allItemIdLst == null || allItemIdLst.Count <= 0)
                {
                    allItemIdLst.Add(0);
                }
                // The same controls as in the picture clear are disabled while the worker runs.
                btnItemPicLast.Enabled = false;
                btnItemPicNext.Enabled = false;
                btnSave.Enabled = false;
                btnKeyClearSPic.Enabled = false;
                btnKeyClearSItem.Enabled = false;
                dgvItemInfo.Enabled = false;
                dicDWIdLstAndAllIdLst = new Dictionary<IList<int>, IList<int>>();
                // The delete list is the key and the remaining list, possibly [0], the value.
                dicDWIdLstAndAllIdLst[itemDelItemIdLst] = allItemIdLst;
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                Thread th = new Thread(BatchClearShieldItem);
                th.SetApartmentState(ApartmentState.STA);
                // Runs BatchClearShieldItem with the packed lists and returns at once.
                th.Start(dicDWIdLstAndAllIdLst);
            }
            catch (Exception exp)
            {
                // A failure before the thread starts is logged and reported to the user.
                Renrafen.CommonUtil.Log.WriteLog("获取商品数据出现异常!" + exp);
                DevExpress.XtraEditors.XtraMessageBox.Show("获取数据出现异常！请联系开发人员", "提示信息");
            }
            finally
            {
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    System.Threading.Thread.CurrentThread.Abort();
                }
            }
        }
        #endregion
#region 第二排按钮
        /// <summary>
        /// 保存替换记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Saving without any edit only shows a message.
            if (!_isModify)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("当前未检测到做了修改商品信息!");
                return;
            }
            // SaveModify clears the flag and reports success or failure itself.
            SaveModify();
        }
#endregion

#endregion
        #region 多线程执行事件
        /// <summary>
        /// 批量清理商品里图盾图片
        /// </summary>
        /// <param name="obj"></param>
        private void BatchClearItemShieldPic(object obj)
        {
            // The dictionary holds one entry; the loop just unpacks it.
            var dic = obj as Dictionary<IList<int>, IList<int>>;
            IList<int> picDelItemIdLst = null;
            IList<int> allItemIdLst = null;
            foreach (KeyValuePair<IList<int>, IList<int>> kvpdic in dic)
            {
                picDelItemIdLst = kvpdic.Key;
                allItemIdLst = kvpdic.Value;
            }
            // The checked items' pictures are cleared first, then all IDs are refetched, so the
            // rebuilt grid shows the state after clearing.
            ShieldQuickCheckPresenter.BatchDelItemShieldPicById(picDelItemIdLst);
            IList<ShieldCheckEntity> resList = ShieldQuickCheckPresenter.GetPicShieldByItemId(allItemIdLst);
            // When the refetch returns null or nothing, no rebind runs and the grid and buttons
            // stay disabled.
            if (resList != null && resList.Count > 0)
            {
                // The grid, buttons and pictures are changed on InvokeLabel's thread, which
                // outlives this dialog.
                ToolServer.InvokeLabel.Invoke((MethodInvoker)delegate
                {
                    btnItemPicLast.Enabled = true;
                    btnItemPicNext.Enabled = true;
                    btnSave.Enabled = true;
                    btnKeyClearSPic.Enabled = true;
                    btnKeyClearSItem.Enabled = true;
                    dgvItemInfo.Enabled = true;
                    // ReBindData rebuilds the grid from scratch and shows the first returned item
                    // rather than the one shown before.
                    ReBindData(resList);
                });
            }
        }
        /// <summary>
        /// 批量清理图盾商品
        /// </summary>
        /// <param name="obj"></param>
        private void BatchClearShieldItem(object obj)
        {
            // The dictionary holds one entry; the loop just unpacks it.
            var dic = obj as Dictionary<IList<int>, IList<int>>;
            IList<int> itemDelItemIdLst = null;
            IList<int> allItemIdLst = null;
            foreach (KeyValuePair<IList<int>, IList<int>> kvpdic in dic)
            {
                itemDelItemIdLst = kvpdic.Key;
                allItemIdLst = kvpdic.Value;
            }
            // Deletion runs before the remaining-item check, so it happens even when nothing
            // remains.
            ShieldQuickCheckPresenter.BatchDelItemById(itemDelItemIdLst);//先删除商品
            // A list of exactly [0] is the sentinel from btnKeyClearSItem_Click meaning no
            // unchecked items were left.
            if (allItemIdLst != null && allItemIdLst.Count == 1 && allItemIdLst[0] == 0)
            {
                // The grid and panels are emptied and all buttons except Close are disabled; the
                // grid stays disabled as the click handler left it.
                ToolServer.InvokeLabel.Invoke((MethodInvoker)delegate
                {
                    dgvItemInfo.Rows.Clear();
                    flpMainPics.Controls.Clear();
                    flpSellPics.Controls.Clear();
                    flpContentPics.Controls.Clear();
                    flpContWPics.Controls.Clear();
                    btnItemPicLast.Enabled = false;
                    btnItemPicNext.Enabled = false;
                    btnSave.Enabled = false;
                    btnKeyClearSPic.Enabled = false;
                    btnKeyClearSItem.Enabled = false;
                });
                return;
            }
            // Only the unchecked items are refetched, so deleted items drop out of the grid.
            IList<ShieldCheckEntity> resList = ShieldQuickCheckPresenter.GetPicShieldByItemId(allItemIdLst);
            if (resList != null && resList.Count > 0)
            {
                // On InvokeLabel's thread the controls are re-enabled and the grid is rebuilt from
                // the remaining items.
                ToolServer.InvokeLabel.Invoke((MethodInvoker)delegate
                {
                    btnItemPicLast.Enabled = true;
                    btnItemPicNext.Enabled = true;
                    btnSave.Enabled = true;
                    btnKeyClearSPic.Enabled = true;
                    btnKeyClearSItem.Enabled = true;
                    dgvItemInfo.Enabled = true;
                    ReBindData(resList);
                });
            }
        }
        #endregion


        private void flpContWPics_Click(object sender, EventArgs e)
        {
            // Clicking the panel's background gives it focus.
            flpContWPics.Focus();
        }
        #endregion
    }
}
