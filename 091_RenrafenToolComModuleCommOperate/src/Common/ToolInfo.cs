/*
 * Keeps a process-wide registry, keyed by tool code, of each tool's view and operate object, and
 * passes each tool's database connection string to ToolServer so data access can find it later.
 * Lookups return null, or an empty name, for codes never registered.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.CommOperate.Common
{
	public abstract class ToolOperate
	{
		public abstract void ReStart();
		public abstract void LastStep();
	}

	public static class ToolInfo
	{
		private static Dictionary<string, ToolViewBase> _dicToolView = new Dictionary<string, ToolViewBase>();
		private static Dictionary<string, ToolOperate> _dicToolOperate = new Dictionary<string, ToolOperate>();

		/// <summary>
		/// Registration is skipped when either object is null, and registering the same code again
		/// overwrites the earlier entries.
		/// </summary>
		public static void Intial(ToolViewBase toolView, string dbConnString, ToolOperate toolOperate)
		{
			if (toolView != null && toolOperate != null)
			{
				_dicToolView[toolView.Code] = toolView;
				_dicToolOperate[toolView.Code] = toolOperate;
				ToolServer.SetDdConnString(toolView.Code, dbConnString);
			}
		}
		public static ToolOperate GetToolOperate(string toolCode)
		{
			if (_dicToolOperate != null && _dicToolOperate.ContainsKey(toolCode))
			{
				return _dicToolOperate[toolCode];
			}
			return null;
		}

		public static ToolViewBase GetToolView(string toolCode)
		{
			if (_dicToolView != null && _dicToolView.ContainsKey(toolCode))
			{
				return _dicToolView[toolCode];
			}
			return null;
		}

		public static string GetToolName(string toolCode)
		{
			if (_dicToolView != null && _dicToolView.ContainsKey(toolCode) && _dicToolView[toolCode] != null)
			{
				return _dicToolView[toolCode].Caption;
			}
			return string.Empty;
		}

		public static bool IsNoLimit
		{
			get;
			set;
		}

		public static int TodayUseCount
		{
			get;
			set;
		}

		/// <summary>
		/// Fixed at 50; unlike the two properties above, it cannot be set.
		/// </summary>
		public static int MaxCount
		{
			get
			{
				return 50;
			}
		}
	}
}
