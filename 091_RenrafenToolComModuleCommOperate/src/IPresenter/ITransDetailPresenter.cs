/*
 * Declares the transfer detail step presenter. It has a UserControl view, a settable SysId, and
 * upload, start, restart, stop, previous and next members. It also has queries for transfer
 * records by a string item id, for selected int ids and for Sp_item rows.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 转移详情
    /// </summary>
    public interface ITransDetailPresenter : ICommonPresenterBase
    {
        UserControl TransDetailView { get; }

        int SysId { get; set; }

        void OnUpload();

        void Start();

        void OnRestart();

        void OnStop();

        void OnBeforeStep();

        void OnNext();

        IList<Sp_transferRecord> GetTransRecords(string itemid);

        List<int> GetSelectedItemIdList();

        IList<Sp_item> GetSp_item();
        
        /// <summary>
        /// 自动范围类目过滤
        /// </summary>
        /// <returns></returns>
        bool AutomaticCapFilter();
    }
}
