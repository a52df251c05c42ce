/*
 * Data access contract with one query, which returns the Tool_rel dependency rows for a given tool
 * code.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
namespace Renrafen.ToolBox.IDao
{
    interface IAssemblyLoaderDao:IDaoBase
    {
        /// <summary>
        /// 工具依赖关系
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        IList<Tool_rel> GetRelTools(string toolCode);
    }
}
