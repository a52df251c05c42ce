/*
 * Drives the Paipai batch dialog for changing the new-or-old condition of items. BatchItem loads
 * the selected items and the condition options into the view. The view's buttons then call back
 * into the preview, reset, save and cancel handlers. Preview and reset only change the in-memory
 * entities, and only a confirmed save reaches the service. The constructor links the view and the
 * presenter both ways. SaveEnd is raised after a successful save, once the view has been closed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 拍拍批量修改新旧程度
    /// </summary>
    internal class NewOrOldPaipaiPresenter : CommonBasePresenter, INewOrOldPaipaiPresenter
    {
        /// <summary>
        /// Loads the view entities for the item ids and writes the chosen condition; the
        /// constructor also registers it with the base presenter.
        /// </summary>
        private INewOrOldPaipaiService _newOrOldPaipaiService;
        private INewOrOldPaipaiView _newOrOldPaipaiView;

        public NewOrOldPaipaiPresenter(INewOrOldPaipaiService newOrOldPaipaiService, INewOrOldPaipaiView newOrOldPaipaiView)
        {
            _newOrOldPaipaiService = newOrOldPaipaiService;
            RegisterService(_newOrOldPaipaiService);
            _newOrOldPaipaiView = newOrOldPaipaiView;
            // Back-reference that routes the view's button events to this presenter; it is set
            // before any handler can be called.
            _newOrOldPaipaiView.NewOrOldPaipaiPresenter = this;
        }

        /// <summary>
        /// 预览：name为所选新旧程度的名称
        /// </summary>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string name)
        {
            // A null or empty list returns without touching the view. An empty name is not
            // rejected here, so preview can show an empty value.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            foreach (BatchItemViewEntity itemView in list)
            {
                // Preview only marks the entities in memory with the chosen name and Success
                // state; nothing is persisted until save.
                itemView.EditedValue = name;
                itemView.EditState = EditStateEnum.Success;
            }
            _newOrOldPaipaiView.RrefreshList(list);
        }

        public void OnBtnResetClick(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            foreach (BatchItemViewEntity itemView in list)
            {
                // Undoes a preview: each entity gets an empty value and None state, then the list
                // is redrawn and the combo box is reset.
                itemView.EditedValue = string.Empty;
                itemView.EditState = EditStateEnum.None;
            }
            _newOrOldPaipaiView.RrefreshList(list);
            _newOrOldPaipaiView.SetComboxValue();
        }

        /// <summary>
        /// 保存：name为所选新旧程度的值
        /// </summary>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string name)
        {
            // Save needs both items and a non-empty value; otherwise it returns silently with no
            // message to the user.
            if (list == null || list.Count <= 0 || string.IsNullOrEmpty(name))
            {
                return;
            }
            DialogResult dr = _newOrOldPaipaiView.ShowBesureMsgBox("您确定要批量修改新旧程度？");
            // Any answer other than OK leaves the dialog open and saves nothing.
            if (!dr.Equals(DialogResult.OK))
            {
                return;
            }
            _newOrOldPaipaiService.Save(list, name);
            // The view closes before SaveEnd is raised, so subscribers run after the dialog is
            // gone. If Save throws, neither happens.
            _newOrOldPaipaiView.CloseView();
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_NewOrOld_Paipai);
            }
        }

        public void OnBtnCancelClick()
        {
            _newOrOldPaipaiView.CloseView();
        }

        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            // If the service finds no entities for the ids, nothing is shown.
            IList<BatchItemViewEntity> sourceViewEntityList = _newOrOldPaipaiService.GetViewEntityList(itemIds);
            if (sourceViewEntityList == null || sourceViewEntityList.Count <= 0)
            {
                return;
            }
            _newOrOldPaipaiView.RrefreshList(sourceViewEntityList);
            IList<Sys_sysEnumItem> list = ToolServer.BaseData.GetEnumItemByCode(DataConvert.ToInt(SysEnum.Batch_Paipai), "xjcd");
            // The title embeds the entity count, e.g. 5 entities give "您当前批量修改5个商品". The options
            // are the enum items under code xjcd for the Paipai batch system.
            _newOrOldPaipaiView.InitView("您当前批量修改" + sourceViewEntityList.Count + "个商品", list);
        }

        public event SaveEndEventHandle SaveEnd;
    }
}
