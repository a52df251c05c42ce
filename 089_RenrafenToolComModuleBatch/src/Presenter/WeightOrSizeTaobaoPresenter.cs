/*
 * Presenter for the batch edit that sets one weight and size on many Taobao items. BatchItem loads
 * the rows and shows them under a count heading. OnBtnPreviewClick writes a weight and size text
 * into each row's EditedValue, and OnBtnResetClick clears it again. OnBtnSaveClick asks for
 * confirmation before handing the rows, the weight and the size text to the service. The handlers
 * change the row objects passed in, then ask the view to redraw them, and SaveEnd is raised only
 * after a confirmed save once the view is closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    class WeightOrSizeTaobaoPresenter : CommonBasePresenter, IWeightOrSizeTaobaoPresenter
    {
        #region Ctor
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="weightOrSizeTaobaoView"></param>
        /// <param name="weightOrSizeTaobaoService"></param>
        public WeightOrSizeTaobaoPresenter(IWeightOrSizeTaobaoView weightOrSizeTaobaoView,
            IWeightOrSizeTaobaoService weightOrSizeTaobaoService)

            : base()
        {
            _weightOrSizeTaobaoService = weightOrSizeTaobaoService;
            RegisterService(_weightOrSizeTaobaoService);
            _weightOrSizeTaobaoView = weightOrSizeTaobaoView;
            // The view calls back into this presenter through this reference.
            _weightOrSizeTaobaoView.WeightOrSizeTaobaoPresenter = this;
        }
        #endregion

        #region IWeightOrSizeTaobaoPresenter 成员
        /// <summary>
        /// Save End
        /// </summary>
        public event SaveEndEventHandle SaveEnd;
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="list"></param>
        /// <param name="itemWeight"></param>
        /// <param name="itemSize"></param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, decimal itemWeight, string itemSize)
        {
            // Stays 0 when itemSize is null or empty, so an empty size never triggers the
            // large-value warning.
            decimal size = 0;
            if (list == null || list.Count <= 0)
            {
                return;
            }
            if (!string.IsNullOrEmpty(itemSize))
            {
                // Convert.ToDecimal throws FormatException for text that is not a number; this
                // value only picks the prompt, and the raw itemSize string is what goes to the
                // service.
                size = Convert.ToDecimal(itemSize);
            }
            //提示用户 保存  你会修改
            DialogResult result;
            // A weight above 10 or a size above 1 picks the stronger warning. For example, weight
            // 12 with size "0.5" gets that warning, while weight 5 with size "" gets the plain
            // prompt.
            if (itemWeight > 10 || size > 1)
            {
                result = _weightOrSizeTaobaoView.ShowBesureMsgBox("您设定的重量或体积比较大，您确定要这样修改吗？");
                // Any result other than OK, Cancel included, returns with nothing saved.
                if (!result.Equals(DialogResult.OK))
                {
                    return;
                }
            }
            else
            {
                result = _weightOrSizeTaobaoView.ShowBesureMsgBox("您确定要批量修改重量或体积？");
                if (!result.Equals(DialogResult.OK))
                {
                    return;
                }
            }
            _weightOrSizeTaobaoService.Save(list, itemWeight, itemSize);
            _weightOrSizeTaobaoView.CloseView();
            // Null when nothing has subscribed.
            if (this.SaveEnd != null)
            {
                this.SaveEnd(BatchEditTypeEnum.BatchEdit_WeightOrSize_Taobao);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void OnBtnCancelClick()
        {
            _weightOrSizeTaobaoView.CloseView();
        }

        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="list"></param>
        public void OnBtnResetClick(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // Rows are changed in place, so the caller's own list loses its previewed values and
            // edit state.
            foreach (var item in list)
            {
                item.EditedValue = string.Empty;
                item.EditState = EditStateEnum.None;
            }
            _weightOrSizeTaobaoView.RrefreshList(list);
            _weightOrSizeTaobaoView.SetTextValue();
        }

        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="list"></param>
        /// <param name="itemWeight"></param>
        /// <param name="itemSize"></param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, decimal itemWeight, string itemSize)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            if (string.IsNullOrEmpty(itemWeight.ToString()) || string.IsNullOrEmpty(itemSize))
            {
                // Shown when itemSize is null or empty; the rows keep whatever EditedValue they
                // had before.
                _weightOrSizeTaobaoView.ShowError("请填写您想修改的体积或重量值");
                return;
            }
            foreach (var item in list)
            {
                // Every row gets the same text, built from the decimal's default string form and
                // the size text as typed.
                item.EditedValue = "重量:" + itemWeight + ";体积:" + itemSize;
            }
            _weightOrSizeTaobaoView.RrefreshList(list);
        }
        #endregion
        /// <summary>
        /// 批量编辑商品
        /// </summary>
        /// <param name="itemIds">商品Id List</param>
        /// <param name="editValue">当前编辑内容</param>
        public void BatchItem(IList<int> itemIds, string editValue)
        {            
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            //获得列表
            IList<BatchItemViewEntity> viewList = _weightOrSizeTaobaoService.GetViewEntityList(itemIds);
            // An empty result from the service returns before the list is refreshed or the view
            // initialised.
            if (viewList == null || viewList.Count <= 0)
            {
                return;
            }
            //rewrite list
            _weightOrSizeTaobaoView.RrefreshList(viewList);
            // The heading counts the rows returned by the service, not the ids passed in.
            _weightOrSizeTaobaoView.InitView("您当前批量修改" + viewList.Count + "个商品");
        }
        #region member variable
        private IWeightOrSizeTaobaoService _weightOrSizeTaobaoService;
        private IWeightOrSizeTaobaoView _weightOrSizeTaobaoView;
        #endregion
    }
}
