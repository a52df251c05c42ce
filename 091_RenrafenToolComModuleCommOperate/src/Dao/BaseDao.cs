/*
 * Base for data-access classes. Each read of Session builds a new SQL Server session from the
 * connection string stored for ToolCode, and throws when ToolCode is empty or no connection string
 * is found for it.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
	public class BaseDao
	{
		public string ToolCode
		{
			get;
			set;
		}
		protected Session Session
		{
			get
			{
				if (string.IsNullOrEmpty(ToolCode))
				{
					throw new Exception("ToolCode不可以为空");
				}
				string conStr = ToolServer.GetDbConnString(ToolCode);
				if (string.IsNullOrEmpty(conStr))
				{
					throw new Exception("未设置工具[" + ToolInfo.GetToolName(ToolCode) + "]的数据库连接字符串");
				}
				return new Session(DbTypeEnum.SqlServer2000, conStr);
			}
		}
	}
}
