/*
 * Presenter contract for video settings: Start shows them, GetSp_ItemList supplies the items,
 * OnNextStep hands the chosen Sp_item list onward, and LastStep goes back.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IPresenter
{
    /// <summary>
    /// 视频设置表现层接口
    /// </summary>
    public interface IVideoSettingPresenter : IPresenterBase, ICommonPresenterBase
    {
        void Start();

        void OnNextStep(IList<Sp_item> listSpItem);

        IList<Sp_item> GetSp_ItemList();

        void LastStep();
    }
}
