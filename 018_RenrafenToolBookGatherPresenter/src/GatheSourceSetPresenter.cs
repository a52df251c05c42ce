/*
 * Presenter for the gather-source settings. It passes count, read and update calls through to the
 * service, opens the view with a delegate supplied by the caller, and seeds default settings.
 * IsSetUserGatherInfo asks the service for the stored count and inserts four fixed source entries
 * in one InsertUserSetInfo call only when that count is zero or below. The constructor hands this
 * instance to the view, so the view holds a back-reference.
 */
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IService;
using Renrafen.Tool.BookGather.IView;
using System;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.BookGather.Presenter
{
    public class GatheSourceSetPresenter : IGatheSourceSetPresenter
    {
        private IGatheSourceSetService _gatheSourceSetService;
        private IGatheSourceSetView _gatheSourceSetView;

        /// <summary>
        /// 采集源设置（Presenter）
        /// </summary>
        public GatheSourceSetPresenter(IGatheSourceSetService gatheSourceSetService, IGatheSourceSetView gatheSourceSetView)
        {
            _gatheSourceSetService = gatheSourceSetService;
            _gatheSourceSetView = gatheSourceSetView;
            _gatheSourceSetView.GatheSourceSetPresenter = this;
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            // Returns the service's count unchanged; IsSetUserGatherInfo calls the service
            // directly rather than going through this method.
            return _gatheSourceSetService.GetCount();
        }
        /// <summary>
        /// 获取用户设置信息（给视图用）
        /// </summary>
        /// <returns></returns>
        public IList<Sp_gatherSourceSet> GetUserGatherSetInfo()
        {
            return _gatheSourceSetService.GetUserGatherSetInfo();
        }
        /// <summary>
        /// 更新用户设置信息（给presenter用）
        /// </summary>
        /// <param name="spGatherSourceSetList"></param>
        public void UpdateUserGatherSetInfo(IList<Sp_gatherSourceSet> spGatherSourceSetList)
        {
            _gatheSourceSetService.UpdateUserGatherSetInfo(spGatherSourceSetList);
        }
        /// <summary>
        /// 写入默认的采集源设置
        /// </summary>
        public void IsSetUserGatherInfo()
        {
            int count = _gatheSourceSetService.GetCount();
            // The default sources are inserted only when the service reports no stored settings.
            // A count above zero leaves the stored settings unchanged.
            if (count <= 0)
            {
                // Each entry carries a Sysid and a display name, Priceset 1, and a Sysindex that
                // numbers the entries 1 to 4 in the order they are added. Modifytime reads
                // DateTime.Now separately for each entry, so the four times can differ slightly.
                IList<Sp_gatherSourceSet> spGatherSourceSetList = new List<Sp_gatherSourceSet>();
                spGatherSourceSetList.Add(new Sp_gatherSourceSet()
                {
                    Sysid = 13,
                    Priceset = 1,
                    Sysindex = 1,
                    SysName = "当当网",
                    Modifytime = DateTime.Now
                });
                spGatherSourceSetList.Add(new Sp_gatherSourceSet()
                {
                    Sysid = 5,
                    Priceset = 1,
                    Sysindex = 2,
                    SysName = "亚马逊",
                    Modifytime = DateTime.Now
                });
                spGatherSourceSetList.Add(new Sp_gatherSourceSet()
                {
                    Sysid = 9,
                    Priceset = 1,
                    Sysindex = 3,
                    SysName = "京东商城",
                    Modifytime = DateTime.Now
                });
                spGatherSourceSetList.Add(new Sp_gatherSourceSet()
                {
                    Sysid = 17,
                    Priceset = 1,
                    Sysindex = 4,
                    SysName = "文轩网",
                    Modifytime = DateTime.Now
                });
                // The four entries are handed to the service together in one call.
                _gatheSourceSetService.InsertUserSetInfo(spGatherSourceSetList);
            }
        }

        public void Start(Delegate dele)
        {
            // The delegate is passed to the view unchanged; this presenter does not invoke it.
            _gatheSourceSetView.ShowView(dele);
        }
    }
}
