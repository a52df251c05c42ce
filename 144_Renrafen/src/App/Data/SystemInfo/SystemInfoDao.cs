/*
 * Reads Sys_sysInfo rows: either every row whose Del is 0, or a single row by primary key.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using App.Dao.Base;
using SystemInfoContracts;
namespace App.Data.SystemInfo {
internal class SystemInfoDao:DataAccessBase,ISystemInfoDao,IDaoBase {[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<Sys_sysInfo> GetSysInfos() {
			string whereStr="where Del=?";
			return CreateSession().GetEntityListByWhere<Sys_sysInfo>(whereStr, new object[] {0});
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Sys_sysInfo GetSysInfoById(int id) {
			// The key lookup does not check Del, so a row marked deleted is still returned here.
			return CreateSession().GetEntityByKey<Sys_sysInfo>(id);
		}
		
	}
}
