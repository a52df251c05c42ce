/*
 * Service contract for the conversion run itself: StartTrans begins it, ProgressChanged reports
 * counts and text, TransEnded fires at the end, and Stop and InExc control and report the run.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;

namespace Renrafen.Tool.ComModule.TransSort.IService
{
    public delegate void TransSortProgressChanged(int transferedCount, string transProgressInfo);
    public delegate void TransSortEnded();

    public interface ITransSortService : ICommonServiceBase
    {
        event TransSortProgressChanged ProgressChanged;
        event TransSortEnded TransEnded;



        void StartTrans();


        /// <summary>
        /// 获取待转化商品数
        /// </summary>
        int GetTransferRecordCount();

      

        bool AllAssignedSort();

        IList<AssignSortItemViewEntity> GetItemSortTransResult();

        void Stop();

        bool InExc { get; }

        int GetSysId();

        int GetShopId();

        /// <summary>
        /// This method is paired with DeleteRepeatSpitemList, which takes a list of the same view
        /// entity type.
        /// </summary>
        IList<CheckRepeatSpitemViewEntity> GetCheckRepeatSpitemViewEntity();

        void DeleteRepeatSpitemList(IList<CheckRepeatSpitemViewEntity> iList);
    }
}
