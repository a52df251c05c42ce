using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// Data for the main screen: the unread message count, tool lookups and usage counters.
    /// </summary>
    interface IMainDao : IDaoBase
    {
        /// <summary>
        /// 获取未读的消息总数量
        /// </summary>
        /// <returns></returns>
        int GetNotReadMsgCount();

        /// <summary>
        /// 是否有使用过的工具
        /// </summary>
        /// <returns></returns>
        bool UseToolEver();

        /// <summary>
        /// 获取指定code的工具
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        Tool_productsInfo GetToolByCode(string toolCode);


        /// <summary>
        /// Returns the tools related to the given tool code.
        /// </summary>
        IList<Tool_rel> GetRelToolsByCode(string toolCode);

        /// <summary>
        /// 更新使用此工具的次数
        /// </summary>
        /// <param name="toolCode"></param>
        void UpdateUseNumer(string toolCode);
        #region 更新常用工具信息
        /// <summary>
        /// 更新常用工具信息
        /// </summary>
        void UpdateOftenTools();
        #endregion
    }
}
