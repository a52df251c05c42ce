using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// Often-used tools, kept in indexed left and right slots. The move methods take both the
    /// moving entry and the entry currently in the target slot, so the two can swap places.
    /// </summary>
    interface IOftenToolsDao:IDaoBase
    {
        #region 取得常用工具
        /// <summary>
        /// 取得常用工具
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        Tool_Often GetOftenTool(string toolCode);
        #endregion

        #region 取得常用工具
        /// <summary>
        /// 取得常用工具
        /// </summary>
        /// <param name="indexNum"></param>
        /// <returns></returns>
        Tool_Often GetRightOftenTool(int indexNum);

        /// <summary>
        /// 取得常用工具
        /// </summary>
        /// <param name="indexNum"></param>
        /// <returns></returns>
        Tool_Often GetLeftOftenTool(int indexNum);
        #endregion

        #region 保存常用工具至本地数据库
        /// <summary>
        /// 保存常用工具至本地数据库 
        /// </summary>
        /// <param name="toolOften"></param>
        void SaveOftenTools(Tool_Often toolOften);
        #endregion

        #region 删除常用工具
        /// <summary>
        /// 删除常用工具
        /// </summary>
        /// <param name="toolOften"></param>
        void DeleteOftenTools(Tool_Often toolOften);
        #endregion

        #region 将右侧常用工具移动到左侧
        /// <summary>
        ///将右侧常用工具移动到左侧
        /// </summary>
        /// <param name="thisToolOften"></param>
        /// <param name="oldLeftToolOften"></param>
        void MoveLeftOftenTool(Tool_Often thisToolOften,Tool_Often oldLeftToolOften);
        #endregion

        #region 将左侧常用工具移动到右侧
        /// <summary>
        /// 将左侧常用工具移动到右侧
        /// </summary>
        /// <param name="thisToolOften"></param>
        /// <param name="oldRightToolOften"></param>
        void MoveRightOftenTool(Tool_Often thisToolOften,Tool_Often oldRightToolOften);
        #endregion
    }
}
