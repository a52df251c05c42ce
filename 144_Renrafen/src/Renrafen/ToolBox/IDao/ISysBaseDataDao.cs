using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IDao {
    /// <summary>
    /// 用于定义系统数据更新至本地的数据库操作
    /// </summary>
    internal interface ISysBaseDataDao : IDaoBase {
        /// <summary>
        /// 获取指定数据类型的上次更新时间
        /// </summary>
        /// <param name="baseDataTypeEnum">基础数据类型</param>
        /// <returns>上次更新时间</returns>
        DateTime GetLastUpdateTime(SysBaseDataTypeEnum baseDataTypeEnum);

        /// <summary>
        /// 更新指定数据类型的上次更新时间
        /// </summary>
        /// <param name="baseDataTypeEnum">基础数据类型</param>
        /// <param name="lastUpdateTime">上次更新时间</param>
        void UpdateLastUpdateTime(SysBaseDataTypeEnum baseDataTypeEnum, DateTime lastUpdateTime);

        /// <summary>
        /// 获取登陆账号
        /// </summary>
        string GetLoginDomainName();

        /// <summary>
        /// 新增基础数据
        /// </summary>
        /// <typeparam name="T">基础数据实体类</typeparam>
        /// <param name="entity">基础数据实体类实例</param>
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;

        /// <summary>
        /// Removes shipping company rows that count as erroneous, separately from the generic
        /// delete-by-flag cleanup below.
        /// </summary>
        void DeleteErrorShipCompany();

        /// <summary>
        /// 删除指定标记为已删除的基础数据
        /// </summary>
        /// <typeparam name="T">基础数据实体类</typeparam>
        /// <param name="delFieldName">删除标识字段名</param>
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;

        /// <summary>
        /// 删除工具表中标记为已删除的行
        /// </summary>
        void DeleteToolProductWhichHasDel();

        /// <summary>
        /// 删除分类表中标记为已删除的行
        /// </summary>
        void DeleteToolSortWhichHasDel();

        /// <summary>
        /// 删除并更新工具集合信息表（客户端）
        /// </summary>
        /// <param name="dbPrdSortList">新工具集合数据集</param>
        /// <param name="codeList">工具集合编码集合</param>
        void UpdateToolProductSort(IList<Tool_productSort> dbPrdSortList, IList<string> codeList);

        /// <summary>
        /// 删除并更新工具集合表（客户端）
        /// </summary>
        /// <param name="dbRelList">新工具集合数据集</param>
        /// <param name="codeList">工具集合编码集合</param>
        void UpdateToolRel(IList<Tool_rel> dbRelList, IList<string> codeList);

        /// <summary>
        /// 删除并更新系统表（客户端）
        /// </summary>
        /// <param name="sysList">新系统数据集</param>
        /// <param name="codeList">系统编码集合</param>
        void UpdateToolSys(IList<Tool_SysInfo> sysList, IList<string> codeList);

        /// <summary>
        /// 删除并更新店铺表（客户端）
        /// </summary>
        /// <param name="shopList">新店铺数据集</param>
        void UpdateUserShop(IList<Sys_shop> shopList);

        /// <summary>
        /// 删除并更新 图片空间分类表（客户端）
        /// </summary>
        /// <param name="directoryList">新图片空间分类数据集</param>
        void UpdateUserPicDirectory(IList<Pic_directory> directoryList);

        /// <summary>
        /// 保存并更新可配置表
        /// </summary>
        /// <param name="pubScopUsers">新可配置数据集</param>
        void SaveTool_pubScopUser(ApiClient.Upgrade.Tool_pubScopUser[] pubScopUsers);
    }
}
