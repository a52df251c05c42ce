/*
 * Sort-property page with progress setup, progress updates and a result list.
 */
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface ISetTransSortPropertyView:IViewBase
    {
         ISetTransSortPropertyPresenter Presenter { get; set; }

         void ShowView();
        
        void InitialProgressView(string taskInfo, int maxValue, int minValue);

        /// <summary>
        /// Has the same signature as TransSortPropertyChangedEvent, and ShowResultView matches
        /// TransSortPropertyEndEvent, so both can be subscribed directly.
        /// </summary>
        void SetCurrentProgress(int maxValue, int currentValue, string currentProgressInfo,string taskInfo);

        void ShowResultView(List<TransSortPropertyViewEntity> viewEntityList);
    }
}
