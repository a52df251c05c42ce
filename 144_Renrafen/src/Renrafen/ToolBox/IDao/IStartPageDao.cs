/*
 * Declares the start page's reads of the tool tables on IDaoBase. Tool lists come back as IList of
 * Tool_productsInfo, Tool_Often or Tool_latestUse. It also declares one lookup by tool code, one
 * delete, and four getters that each return a plain string.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IDao {
    /// <summary>
    /// 用于定义启动页中工具箱工具时查库的接口
    /// </summary>
    internal interface IStartPageDao : IDaoBase {
        /// <summary>
        /// 获取运营中心工具列表，并过滤掉常用和最近使用到的工具
        /// </summary>
        /// <returns>已排序的工具集合</returns>
        IList<Tool_productsInfo> GetToolsNotOftenTool();

        /// <summary>
        /// 获取常用工具列表
        /// </summary>
        /// <returns>已排序的工具集合</returns>
        IList<Tool_Often> GetOftenTools();

        /// <summary>
        /// 获取最近使用的工具列表
        /// </summary>
        /// <returns>已排序的工具集合</returns>
        IList<Tool_latestUse> GetLastestUseTools();

        /// <summary>
        /// 获取属于学习中心的工具集合
        /// </summary>
        /// <returns>已排序的工具集合</returns>
        IList<Tool_productsInfo> GetToolBoxTools();

        /// <summary>
        /// 获取不属于学习中心的工具集合
        /// </summary>
        /// <returns>已排序的工具集合</returns>
        IList<Tool_productsInfo> GetNotToolBoxTools();

        /// <summary>
        /// Returns one Tool_productsInfo for a tool code, the same signature that IViewToolDao
        /// declares.
        /// </summary>
        Tool_productsInfo GetToolByCode(string toolCode);

        /// <summary>
        /// Takes no arguments and returns nothing, so the implementation alone decides which rows
        /// are removed.
        /// </summary>
        void DeleteOtherToolsFroomOften();

        string GetFeedbackInfoUrl();

        string GetActivePicUrl();

        string GetActiveOrderUrl();

        string GetGGUrl();
    }
}
