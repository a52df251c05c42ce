/*
 * Exposes Sys_sysInfo records from the injected ISysDataService and pairs each record with its
 * image for display.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class SysData:ISysData
    {
        private ISysDataService _service = null;
        public SysData(ISysDataService service)
        {
            this._service = service;
        }
        public IList<Renrafen.ToolBox.DbEntity.Sys_sysInfo> GetSysInfos()
        {
            return this._service.GetSysInfos();
        }
        public Sys_sysInfo GetSysInfoById(int sysId)
        {
            return this._service.GetSysInfoById(sysId);
        }
        /// <summary>
        /// Builds one BeanWithImg per record, in the order GetSysInfos returns, from its Name, its
        /// Id as a string and the image ToolServer.GetSysImg gives for that Id.
        /// </summary>
        public IList<BeanWithImg> GetSysInfoBeanImgs()
        {
            IList<BeanWithImg> beans = new List<BeanWithImg>();
            IList<Sys_sysInfo> sysInfos = this._service.GetSysInfos();
            BeanWithImg bean = null;
            System.Drawing.Image img = null;
            for (int i = 0; i < sysInfos.Count; i++)
            {
                img = ToolBox.Tool.ToolServer.GetSysImg(sysInfos[i].Id);
                bean = new BeanWithImg(sysInfos[i].Name, sysInfos[i].Id.ToString(), img);
                beans.Add(bean);
            }
            return beans;
        }

    }
}
