/*
 * Serves system info records through ISysData, reading them from an ISysInfoService and, for
 * GetSysInfoBeanImgs, pairing each record with an image from ToolServer.
 */
using System.Collections.Generic;
using System.Drawing;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
namespace SysDataBridge {

    internal class SysDataAdapter : ISysData {
        private Services.SysInfo.ISysInfoService sysInfoService;
        public SysDataAdapter(Services.SysInfo.ISysInfoService service) {
            sysInfoService = null;
            sysInfoService = service;
        }
        public IList<Sys_sysInfo> GetSysInfos() {
            return sysInfoService.GetSysInfos();
        }
        public Sys_sysInfo GetSysInfoById(int id) {
            return sysInfoService.GetSysInfoById(id);
        }

        /// <summary>
        /// Builds one BeanWithImg per record, in the order the service returns them, from the name,
        /// the id as a string and ToolServer.GetSysImg for that id. An empty list yields an empty
        /// result, and each call refetches both records and images.
        /// </summary>
        public IList<BeanWithImg> GetSysInfoBeanImgs() {
            IList<BeanWithImg> result = new List<BeanWithImg>();
            IList<Sys_sysInfo> sysInfos = sysInfoService.GetSysInfos();
			BeanWithImg bean = null;
            Image img = null;
			for (int i = 0; i < sysInfos.Count; i++) {
                img = ToolServer.GetSysImg(sysInfos[i].Id);
                bean = new BeanWithImg(sysInfos[i].Name, sysInfos[i].Id.ToString(), img);
				result.Add(bean);
			}
			return result;
		}
    }
}
