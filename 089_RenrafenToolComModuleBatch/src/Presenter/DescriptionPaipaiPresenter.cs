/*
 * Runs the Paipai batch description edit. BatchItem loads descriptions for the chosen items into
 * the main view and keeps them in _list. Each mode (find and replace, cut head or foot, add head
 * and foot, new description) has a preview handler and a save handler that call the same service
 * Exe method. Preview marks each entry Success or Fail through CheckSpContent and refreshes the
 * list. Save asks for confirmation, stores only entries that passed, and can keep failed ones for
 * another round. Head/foot editing and match-result viewing use child views that are created on
 * demand.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 拍拍批量修改商品描述：查找替换、去除首部/尾部、添加首尾、使用新描述
    /// </summary>
    internal class DescriptionPaipaiPresenter : CommonBasePresenter, IDescriptionPaipaiPresenter
    {
        private IDescriptionPaipaiService _descriptionPaipaiService;
        private IDescriptionPaipaiView _descriptionPaipaiView;

        /// <summary>
        /// 编辑首部/尾部的窗口
        /// </summary>
        private IDescription_EditForAddPaipaiView _editForAddView;

        /// <summary>
        /// 查看匹配结果的窗口
        /// </summary>
        private IDescription_PreviewPaipaiView _previewView;

        /// <summary>
        /// 当前修改的商品描述
        /// </summary>
        private IList<DescriptionViewEntity> _list;

        /// <summary>
        /// Registers the service with the base presenter and sets the view's back reference,
        /// through which every handler below is reached.
        /// </summary>
        public DescriptionPaipaiPresenter(IDescriptionPaipaiService descriptionPaipaiService, IDescriptionPaipaiView descriptionPaipaiView)
        {
            _descriptionPaipaiService = descriptionPaipaiService;
            RegisterService(_descriptionPaipaiService);
            _descriptionPaipaiView = descriptionPaipaiView;
            _descriptionPaipaiView.DescriptionPaipaiPresenter = this;
        }

        #region IDescriptionPaipaiPresenter 成员

        public void OnRadioButtonChecked(string rbValue)
        {
            _descriptionPaipaiView.ShowPanelControl(rbValue);
        }

        /// <summary>
        /// Only fragment is required. A null replace becomes an empty string, so the service never
        /// receives null for it. ShowPreview then checks the EditedContent of each returned entry.
        /// </summary>
        public void OnBtnPreviewClickForFindReplace(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace)
        {
            if (string.IsNullOrEmpty(fragment))
            {
                _descriptionPaipaiView.ShowError("请输入需要查找的HTML片段");
                return;
            }
            ShowPreview(_descriptionPaipaiService.ExeFindReplace(list, ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, fragment, replace ?? string.Empty));
        }

        /// <summary>
        /// The radio value becomes a bool for the service: "head" gives true and "foot" gives
        /// false. CheckCutHeadFood has already rejected any other value.
        /// </summary>
        public void OnBtnPreviewClickForCutHeadFood(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string rbValue, string fragment)
        {
            string error = CheckCutHeadFood(rbValue, fragment);
            if (!string.IsNullOrEmpty(error))
            {
                _descriptionPaipaiView.ShowError(error);
                return;
            }
            ShowPreview(_descriptionPaipaiService.ExeCutHeadFood(list, ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, fragment, rbValue == "head"));
        }

        /// <summary>
        /// Either head or foot may be empty, but not both.
        /// </summary>
        public void OnBtnPreviewClickForAddHeadFood(IList<DescriptionViewEntity> list, string headText, string footText)
        {
            if (string.IsNullOrEmpty(headText) && string.IsNullOrEmpty(footText))
            {
                _descriptionPaipaiView.ShowError("请输入要添加的首部或尾部内容");
                return;
            }
            ShowPreview(_descriptionPaipaiService.ExeAddHeadFood(list, headText, footText));
        }

        public void OnBtnPreviewClickForNewDescription(IList<DescriptionViewEntity> list, string newDescription)
        {
            if (string.IsNullOrEmpty(newDescription))
            {
                _descriptionPaipaiView.ShowError("请输入新的商品描述");
                return;
            }
            ShowPreview(_descriptionPaipaiService.ExeNewDescription(list, newDescription));
        }

        /// <summary>
        /// This mode resets the list the view passes in. The other three modes reset _list, which
        /// holds the entries last loaded by BatchItem or the failed entries kept after a save.
        /// </summary>
        public void OnBtnResetClickForFindReplace(IList<DescriptionViewEntity> list)
        {
            ResetList(list);
        }

        public void OnBtnResetClickForCutHeadFood()
        {
            ResetList(_list);
        }

        public void OnBtnResetClickForAddHeadFood()
        {
            ResetList(_list);
        }

        public void OnBtnResetClickForNewDescription()
        {
            ResetList(_list);
        }

        /// <summary>
        /// Input is validated before the confirmation dialog, so invalid input never reaches the
        /// dialog. A cancelled dialog or an empty list returns before the service runs.
        /// </summary>
        public void OnBtnSaveClickForFindReplace(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace)
        {
            if (string.IsNullOrEmpty(fragment))
            {
                _descriptionPaipaiView.ShowError("请输入需要查找的HTML片段");
                return;
            }
            if (!BesureSave(list))
            {
                return;
            }
            Save(_descriptionPaipaiService.ExeFindReplace(list, ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, fragment, replace ?? string.Empty));
        }

        /// <summary>
        /// Same order as the other save handlers: input check, then confirmation, then the service
        /// call, whose result Save checks and splits.
        /// </summary>
        public void OnBtnSaveClickForCutHeadFood(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string rbValue, string text)
        {
            string error = CheckCutHeadFood(rbValue, text);
            if (!string.IsNullOrEmpty(error))
            {
                _descriptionPaipaiView.ShowError(error);
                return;
            }
            if (!BesureSave(list))
            {
                return;
            }
            Save(_descriptionPaipaiService.ExeCutHeadFood(list, ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, text, rbValue == "head"));
        }

        public void OnBtnSaveClickForAddHeadFood(IList<DescriptionViewEntity> list, string headText, string footText)
        {
            if (string.IsNullOrEmpty(headText) && string.IsNullOrEmpty(footText))
            {
                _descriptionPaipaiView.ShowError("请输入要添加的首部或尾部内容");
                return;
            }
            if (!BesureSave(list))
            {
                return;
            }
            Save(_descriptionPaipaiService.ExeAddHeadFood(list, headText, footText));
        }

        public void OnBtnSaveClickForNewDescription(IList<DescriptionViewEntity> list, string newDescription)
        {
            if (string.IsNullOrEmpty(newDescription))
            {
                _descriptionPaipaiView.ShowError("请输入新的商品描述");
                return;
            }
            if (!BesureSave(list))
            {
                return;
            }
            Save(_descriptionPaipaiService.ExeNewDescription(list, newDescription));
        }

        /// <summary>
        /// Closes the main view without saving and without raising SaveEnd.
        /// </summary>
        public void OnBtnCancelClick()
        {
            _descriptionPaipaiView.CloseView();
        }

        /// <summary>
        /// 查看匹配结果：每个商品描述中查找到的片段数
        /// </summary>
        public void OnBtnShowMatchResultClick(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace)
        {
            // Each call creates a fresh preview view through ObjectGetter and stores it in
            // _previewView, so later selection and close events reach only the latest one.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            IList<DescriptionViewEntity> result = _descriptionPaipaiService.GetMatchResultForFindReplace(list, ignoreCase, ignoreBSD, ignoreBlank, ignoreBreakLine, fragment, replace);
            _previewView = ObjectGetter.GetView<IDescription_PreviewPaipaiView>();
            _previewView.DescriptionPaipaiPresenter = this;
            _previewView.InitListBox(result);
            _previewView.ShowView();
        }

        /// <summary>
        /// 编辑首部
        /// </summary>
        public void OnBtnEditHeadClick(string headText)
        {
            // The key travels with the edit view and comes back in OnBtnOKClickForEditForAddView
            // to choose between head and foot.
            ShowEditForAddView(headText, "head");
        }

        /// <summary>
        /// 编辑尾部
        /// </summary>
        public void OnBtnEditFootClick(string footText)
        {
            ShowEditForAddView(footText, "foot");
        }

        /// <summary>
        /// Any key other than "head" is treated as foot. The edit view is closed only after the
        /// text has been copied into the main view.
        /// </summary>
        public void OnBtnOKClickForEditForAddView(string key, string text)
        {
            if (key == "head")
            {
                _descriptionPaipaiView.SetHeadText(text);
            }
            else
            {
                _descriptionPaipaiView.SetFootText(text);
            }
            OnBtnCancelClickForEditForAddView();
        }

        public void OnBtnCancelClickForEditForAddView()
        {
            if (_editForAddView != null)
            {
                _editForAddView.CloseView();
            }
        }

        /// <summary>
        /// Events that arrive before any preview view exists, or with no selection, are ignored.
        /// </summary>
        public void OnItemSelectedChanged(DescriptionViewEntity selectedViewEntity)
        {
            if (_previewView != null && selectedViewEntity != null)
            {
                _previewView.RefreshView(selectedViewEntity);
            }
        }

        public void OnBtnCloseClickForPreviewView()
        {
            if (_previewView != null)
            {
                _previewView.CloseView();
            }
        }

        #endregion

        #region IBatchItemPresenter 成员

        /// <summary>
        /// An empty id list or no loaded descriptions leaves the view and _list untouched.
        /// Otherwise _list is replaced and the list refreshed, and the view gets a count line; for
        /// example, 3 items give "您当前批量修改3个商品".
        /// </summary>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            IList<DescriptionViewEntity> list = _descriptionPaipaiService.GetViewEntityList(itemIds);
            if (list == null || list.Count <= 0)
            {
                return;
            }
            _list = list;
            _descriptionPaipaiView.RrefreshList(list);
            _descriptionPaipaiView.InitView("您当前批量修改" + list.Count + "个商品");
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion

        #region 私有方法

        /// <summary>
        /// Returns an empty string for valid input, otherwise the first failing message. The
        /// direction is checked before the fragment, so rbValue "" with an empty fragment returns
        /// only the direction message.
        /// </summary>
        private string CheckCutHeadFood(string rbValue, string fragment)
        {
            if (rbValue != "head" && rbValue != "foot")
            {
                return "请选择去除首部或去除尾部";
            }
            if (string.IsNullOrEmpty(fragment))
            {
                return "请输入需要去除的HTML片段";
            }
            return string.Empty;
        }

        /// <summary>
        /// 检查每个修改后的描述，显示预览
        /// </summary>
        private void ShowPreview(IList<DescriptionViewEntity> list)
        {
            // ShowError always receives the check result, which is an empty string when every
            // entry passed.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            string error = CheckEditedContent(list);
            _descriptionPaipaiView.RrefreshList(list);
            _descriptionPaipaiView.ShowError(error);
        }

        /// <summary>
        /// 检查修改后的描述，设置修改状态；返回最后一个错误
        /// </summary>
        private string CheckEditedContent(IList<DescriptionViewEntity> list)
        {
            string error = string.Empty;
            string result;
            // Every entry is reassigned Success or Fail on each call, so states from an earlier
            // preview are overwritten. For example, if entries two and four fail, the message from
            // entry four is returned.
            foreach (DescriptionViewEntity viewEntity in list)
            {
                result = _descriptionPaipaiService.CheckSpContent(viewEntity.EditedContent);
                if (string.IsNullOrEmpty(result))
                {
                    viewEntity.EditState = EditStateEnum.Success;
                }
                else
                {
                    viewEntity.EditState = EditStateEnum.Fail;
                    error = result;
                }
            }
            return error;
        }

        /// <summary>
        /// Clears edited content, match info and state on each entry in place, so the objects the
        /// view displays revert to their unedited form.
        /// </summary>
        private void ResetList(IList<DescriptionViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            foreach (DescriptionViewEntity viewEntity in list)
            {
                viewEntity.EditedContent = null;
                viewEntity.MatchInfo = null;
                viewEntity.EditState = EditStateEnum.None;
            }
            _descriptionPaipaiView.RrefreshList(list);
        }

        private bool BesureSave(IList<DescriptionViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return false;
            }
            // Only DialogResult.OK counts as confirmation; any other result cancels the save.
            DialogResult dr = _descriptionPaipaiView.ShowBesureMsgBox("您确定要批量修改商品描述？");
            return dr.Equals(DialogResult.OK);
        }

        /// <summary>
        /// 保存检查通过的描述；有失败的，询问是否重新修改
        /// </summary>
        private void Save(IList<DescriptionViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // States are recomputed here, so the split follows this check, not any earlier
            // preview. With 5 entries of which 2 fail, 3 go to the service and the dialog reports
            // 2.
            string error = CheckEditedContent(list);
            IList<DescriptionViewEntity> rightList = new List<DescriptionViewEntity>();
            IList<DescriptionViewEntity> wrongList = new List<DescriptionViewEntity>();
            foreach (DescriptionViewEntity viewEntity in list)
            {
                if (viewEntity.EditState == EditStateEnum.Success)
                {
                    rightList.Add(viewEntity);
                }
                else
                {
                    wrongList.Add(viewEntity);
                }
            }
            // Passing entries are saved before the user is asked about failures, so declining a
            // retry leaves them saved.
            _descriptionPaipaiService.Save(rightList);

            if (wrongList.Count > 0)
            {
                string msg = "有" + wrongList.Count + "个商品的描述修改失败：" + error + "。是否需要重新修改这些商品的描述？";
                // Choosing Yes keeps the view open with only the failed entries, in both _list and
                // the list, so the mode resets then act on those. Any other answer falls through
                // to closing.
                if (_descriptionPaipaiView.ShowChooseMsgBox(msg).Equals(DialogResult.Yes))
                {
                    _list = wrongList;
                    _descriptionPaipaiView.ShowError(error);
                    _descriptionPaipaiView.RrefreshList(wrongList);
                    return;
                }
            }

            // Reached when nothing failed or a retry was declined; in both cases SaveEnd is raised
            // after the view closes.
            _descriptionPaipaiView.CloseView();
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_Content_Paipai);
            }
        }

        /// <summary>
        /// A new edit view is created on every call and replaces the previous reference, so
        /// OnBtnCancelClickForEditForAddView closes only the latest one.
        /// </summary>
        private void ShowEditForAddView(string text, string key)
        {
            _editForAddView = ObjectGetter.GetView<IDescription_EditForAddPaipaiView>();
            _editForAddView.DescriptionPaipaiPresenter = this;
            _editForAddView.InitView(text, key);
        }

        #endregion
    }
}
