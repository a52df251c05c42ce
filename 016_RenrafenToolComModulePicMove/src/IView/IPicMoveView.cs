/*
 * Declares what the picture-move presenter asks of its window: fill the space-type choices, show
 * category info and the item list, update or remove a row as each item is moved, report the result
 * and space used, preset the chosen space and category, and drive a progress bar from a task text,
 * maximum and minimum.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;

namespace Renrafen.Tool.ComModule.PicMove.IView
{
    /// <summary>
    /// 图片搬家视图
    /// </summary>
    public interface IPicMoveView
    {
        /// <summary>
        /// The view keeps its presenter here so its controls can call back into it.
        /// </summary>
        IPicMovePresenter PicMovePresenter { get; set; }

        void InitailView(IList<Bean> picSpaceTypes);

        void SetPicCategoryInfo(PicSpaceInfoViewEntity picCategoryInfo);

        void ShowPicMoveItems(IList<PicMoveItemViewEntity> picMoveItems);

        void RefreshMoveInfo(PicMoveItemViewEntity picMoveItem);

        void RemovePicMoveItem(int itemId);

        void ShowMovedInfo(bool succeeded, string movedInfo, string spaceUsedInfo);

        void SetSelectedSpaceType(PicMoveViewEntity.PicSpaceTypeEnum spaceType, int sysId);

        void SetSelectedSpaceCategary(string categaryId);

        void StartMoving();

        void ShowDialogView();

        void DisposeImg();

        void InitialView(string taskInfo, int maxValue, int minValue);

        void SetCurrentProgress(int currentValue, string currentProgressInfo);
    }
}
