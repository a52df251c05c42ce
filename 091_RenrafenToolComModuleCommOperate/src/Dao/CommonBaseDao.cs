namespace Renrafen.Tool.ComModule.CommOperate
{
	/// <summary>
	/// 图书采集的导出 DAO（040 ExportTaobaoDao、ExportPaipaiDao、ExportDefaultValueDao）以此全名为基类：
	/// 即本模块的 BaseDao（ToolCode 与按工具连接字符串打开的 Session）。
	/// </summary>
	public class CommonBaseDao : Dao.BaseDao
	{
	}
}
