/*
 * Supplies the back and restart actions that shared steps call when they return to this tool. Each
 * action looks up a presenter through ObjectGetter at call time and hands off to it, so the class
 * keeps no state of its own.
 */
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ToAlibaba.Presenter
{
    /// <summary>
    /// 转阿里巴巴工具的操作：公共步骤（选择店铺、类目、详情、上传、导出）返回本工具时调用
    /// </summary>
    public class ToAlibabaOperate : ToolOperate
    {
        /// <summary>
        /// 上一步：回到抓取到的商品列表
        /// </summary>
        public override void LastStep()
        {
            // An empty string is passed as the start argument, so the downloaded-items screen
            // opens without any value from this step.
            IShowDownloadItemsPresenter showDownloadItemsPresenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
            showDownloadItemsPresenter.Start(string.Empty);
        }

        /// <summary>
        /// 重新开始：清空商品后回到选择商品
        /// </summary>
        public override void ReStart()
        {
            IChooseItemPresenter chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            chooseItemPresenter.ReStart();
        }
    }
}
