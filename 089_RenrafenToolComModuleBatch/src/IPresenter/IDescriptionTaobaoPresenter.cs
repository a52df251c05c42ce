/*
 * Presenter for the Taobao description batch edit, with the active mode chosen by a radio value
 * string. Every mode owns a preview, reset and save handler; all but three resets take a list of
 * DescriptionViewEntity rows. Find-and-replace and cutting both carry the ignoreCase, ignoreBSD,
 * ignoreBlank and ignoreBreakLine flags, and showing match results takes exactly the
 * find-and-replace save arguments. Head and foot texts are edited through a separate view whose OK
 * handler receives a key plus the text.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 商品描述描述
    /// </summary>
    interface IDescriptionTaobaoPresenter : IBatchItemPresenter
    {
        // 切换"撞查找&替换"&"首部去除"&"尾部去除"&"首尾去除"&"添加首尾"&"描述重写"点击
        void OnRadioButtonChecked(string rbValue);

        // 查找&替换预览
        void OnBtnPreviewClickForFindReplace(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace);

        // 首部,尾部,首尾去除预览
        void OnBtnPreviewClickForCutHeadFood(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string rbValue, string fragment);

        // 添加首尾预览
        void OnBtnPreviewClickForAddHeadFood(IList<DescriptionViewEntity> list, string headText, string footText);

        // 描述重写
        void OnBtnPreviewClickForNewDescription(IList<DescriptionViewEntity> list, string newDescription);

        // Reset按钮
        void OnBtnResetClickForFindReplace(IList<DescriptionViewEntity> list);
        /// <summary>
        /// This reset, like the next two, gets no DescriptionViewEntity list, unlike the
        /// find-and-replace reset above.
        /// </summary>
        void OnBtnResetClickForCutHeadFood();
        void OnBtnResetClickForAddHeadFood();
        void OnBtnResetClickForNewDescription();

        // 保存
        void OnBtnSaveClickForFindReplace(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace);
        /// <summary>
        /// Mirrors the cutting preview's flags and rbValue; its last string stands where that
        /// preview has fragment.
        /// </summary>
        void OnBtnSaveClickForCutHeadFood(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string rbValue, string text);
        /// <summary>
        /// Gets the same head and foot strings as the add-head-and-foot preview.
        /// </summary>
        void OnBtnSaveClickForAddHeadFood(IList<DescriptionViewEntity> list, string headText, string footText);
        void OnBtnSaveClickForNewDescription(IList<DescriptionViewEntity> list, string newDescription);

        // 窗口关闭
        void OnBtnCancelClick();

        // 显示匹配结果
        void OnBtnShowMatchResultClick(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace);

        // 示例编辑
        void OnBtnEditHeadClick(string headText);
        /// <summary>
        /// Foot counterpart of OnBtnEditHeadClick.
        /// </summary>
        void OnBtnEditFootClick(string footText);
        /// <summary>
        /// One OK handler serves the edit view, receiving a key with the edited text instead of
        /// separate head and foot handlers.
        /// </summary>
        void OnBtnOKClickForEditForAddView(string key, string text);
        void OnBtnCancelClickForEditForAddView();

        // DataGridView切换"选中项"
        void OnItemSelectedChanged(DescriptionViewEntity selectedViewEntity);

        // 查看匹配结果界面关闭
        void OnBtnCloseClickForPreviewView();
    }
}
