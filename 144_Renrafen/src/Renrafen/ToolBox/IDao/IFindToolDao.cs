using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// Data access for the find-tool screen. The count methods return the total and give the page
    /// count through totalPage, and the paged finders take a pageIndex within that range.
    /// </summary>
    interface IFindToolDao : IDaoBase
    {
        /// <summary>
        /// 取得分类列表
        /// </summary>
        /// <returns></returns>
        IList<Tool_sort> GetToolSortList();

        /// <summary>
        /// 取得平台列表
        /// </summary>
        /// <returns></returns>
        IList<Sys_sysInfo> GetSysList();

        /// <summary>
        /// Writes the given tool record back to local storage.
        /// </summary>
        void UpdateTool(Tool_productsInfo tool);

        /// <summary>
        /// 获取工具的总数量
        /// </summary>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        int FindAllToolCount(out int totalPage);

        /// <summary>
        /// 查找所有列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="sortType"></param>
        /// <returns></returns>
        IList<Tool_productsInfo> FindAllTool(int pageIndex, int sortType);

        /// <summary>
        /// 查找所有列表
        /// </summary>
        /// <param name="sortType"></param>
        /// <returns></returns>
        IList<Tool_productsInfo> FindAllToolNoPage(int sortType);

        /// <summary>
        /// 分页查找列表的数量
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="sysId"></param>
        /// <param name="sortCode"></param>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        int FindToolCount(string keys, int sysId, string sortCode, out int totalPage);

        /// <summary>
        /// 查找单页的数据列表
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="sysId"></param>
        /// <param name="sortCode"></param>
        /// <param name="pageIndex"></param>
        /// <param name="sortType"></param>
        /// <returns></returns>
        IList<Tool_productsInfo> FindTool(string keys, int sysId, string sortCode, int pageIndex, int sortType);

        /// <summary>
        /// 查找非分页的数据列表
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="sysId"></param>
        /// <param name="sortCode"></param>
        /// <param name="sortType"></param>
        /// <returns></returns>
        IList<Tool_productsInfo> FindToolNoPage(string keys, int sysId, string sortCode, int sortType);

        /// <summary>
        /// 取得工具平台列表
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        IList<Tool_SysInfo> GetToolSysInfo(string toolCode);

        /// <summary>
        /// 依据工具code获取版本信息
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        Tool_version GetToolVer(string toolCode);
    }
}
