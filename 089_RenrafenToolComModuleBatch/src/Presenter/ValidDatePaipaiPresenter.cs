/*
 * Drives the batch editing screen that sets the validity period for Paipai items. BatchItem loads
 * the selected items and the period choices from the base-data enum for SysEnum.Batch_Paipai with
 * code "yxq", then shows the view. Preview copies each source row and sets the display name of the
 * chosen period as its edited value. Save hands the whole view entity to the service, closes the
 * view and raises SaveEnd. Both preview and save refuse a missing period or an empty source list
 * with the same message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 批量修改--->有效期拍拍
    /// </summary>
    internal class ValidDatePaipaiPresenter : CommonBasePresenter, IValidDatePaipaiPresenter
    {
        //定义批量修改--->有效期拍拍业务层接口变量
        private IValidDatePaipaiService _validDatePaipaiService;
        //定义批量修改--->有效期拍拍View层的接口变量
        private IValidDatePaipaiView _validDatePaipaiView;

        /// <summary>
        /// 构造方法，初始化时，设置Service的接口
        /// </summary>
        /// <param name="validDatePaipaiService"></param>
        /// <param name="validDatePaipaiView"></param>
        public ValidDatePaipaiPresenter(IValidDatePaipaiService validDatePaipaiService, IValidDatePaipaiView validDatePaipaiView)
        {
            // Registering the service with the base presenter, and assigning this presenter to the
            // view, links the three parts before any button event can arrive.
            _validDatePaipaiService = validDatePaipaiService;
            RegisterService(_validDatePaipaiService);

            _validDatePaipaiView = validDatePaipaiView;
            _validDatePaipaiView.ValidDatePaipaiPresenter = this;
        }

        /// <summary>
        /// 预览按钮事件
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnPreviewChange(ValidDatePaipaiViewEntity viewEntity)
        {
            // The same guard covers a null entity, an empty selected period, and a null or empty
            // source list. All of them report "请选择有效期", even when the actual cause is a missing
            // item list.
            if (viewEntity == null || string.IsNullOrEmpty(viewEntity.ValidDateValue) || viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0)
            {
                _validDatePaipaiView.ShowChangeResult("请选择有效期");
                return;
            }

            IList<BatchItemViewEntity> list = new List<BatchItemViewEntity>();
            BatchItemViewEntity viewEntityTemp = null;

            // The period's display name is looked up once, from the selected ValidDateValue, and
            // shared by every row.
            string editedValue = ToolServer.BaseData.GetEnumItemName(DataConvert.ToInt(SysEnum.Batch_Paipai), "yxq", viewEntity.ValidDateValue);//获取有效期枚举项名称
            foreach (BatchItemViewEntity viewEntityItem in viewEntity.SourceViewEntityList)
            {
                // The preview builds new row objects instead of changing the source rows, so
                // SourceViewEntityList keeps its original values for save and reset. EditState is
                // not set on these copies.
                viewEntityTemp = new BatchItemViewEntity();
                viewEntityTemp.ItemId = viewEntityItem.ItemId;
                viewEntityTemp.ItemName = viewEntityItem.ItemName;
                viewEntityTemp.CurrentValue = viewEntityItem.CurrentValue;
                viewEntityTemp.EditedValue = editedValue;

                list.Add(viewEntityTemp);
            }
            _validDatePaipaiView.UpdateView(list);
            // An empty message clears any earlier error after a successful preview.
            _validDatePaipaiView.ShowChangeResult(string.Empty);
        }

        /// <summary>
        /// 重置按钮事件
        /// </summary>
        public void OnResetChange()
        {
            _validDatePaipaiView.ResetChange();
        }

        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSaveChange(ValidDatePaipaiViewEntity viewEntity)
        {
            if (viewEntity == null || string.IsNullOrEmpty(viewEntity.ValidDateValue) || viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0)
            {
                _validDatePaipaiView.ShowChangeResult("请选择有效期");
                return;
            }
            // The whole view entity is passed to the service, so the service receives the selected
            // period and the source list, not the previewed copies.
            _validDatePaipaiService.SaveChange(viewEntity);
            _validDatePaipaiView.CloseView();

            // SaveEnd is raised with the Paipai validity edit type only after the view has been
            // closed.
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_ValidDate_Paipai);
            }
        }

        public void OnCloseView()
        {
            // Closing by this route neither saves nor raises SaveEnd.
            _validDatePaipaiView.CloseView();
        }

        /// <summary>
        /// 批量修改拍拍有效期
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="editValue"></param>
        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return;
            }

            // The view is initialised with the source rows before the period options are loaded
            // into it, and ShowView is called last.
            IList<BatchItemViewEntity> sourceViewEntityList = _validDatePaipaiService.GetSourceViewEntityList(itemIdList);
            _validDatePaipaiView.IntialView(sourceViewEntityList);
            // The options come from the same enum and code that OnPreviewChange uses to turn the
            // selected value into a display name.
            IList<Sys_sysEnumItem> validDateList = ToolServer.BaseData.GetEnumItemByCode(DataConvert.ToInt(SysEnum.Batch_Paipai), "yxq");
            _validDatePaipaiView.LoadValidDate(validDateList);

            _validDatePaipaiView.ShowView();
        }

        /// <summary>
        /// 批量修改结束时的回调事件
        /// </summary>
        public event SaveEndEventHandle SaveEnd;
    }
}
