using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 系统（平台）信息表
    /// </summary>
    public class Sys_sysInfo : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_sysInfo()
        {
            entityCus = new EntityCustom("sys_sysInfo");//指定表名
        }

        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        /// <summary>
        /// id：编号
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// code：编码
        /// </summary>
        public string Code
        {
            get { return DataConvert.ToString(entityCus["code"]); }
            set { entityCus["code"] = value; }
        }

        /// <summary>
        /// name：名称
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// url：地址
        /// </summary>
        public string Url
        {
            get { return DataConvert.ToString(entityCus["url"]); }
            set { entityCus["url"] = value; }
        }

        /// <summary>
        /// del：删除标记（0为有效）
        /// </summary>
        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_sysInfo Clone()
        {
            Sys_sysInfo newEnt = new Sys_sysInfo();
            newEnt.entityCus = this.entityCus.Clone();
            return newEnt;
        }

        /// <summary>
        /// 转换列表中的制定字段进行连接
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName">字段名</param>
        /// <param name="connectChar">连接字符</param>
        /// <param name="wrapCharType">字符封装</param>
        /// <param name="trim">是否去掉两端的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_sysInfo> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entList.Add(list[i].EntityCustom);
            }
            return Renrafen.CommonUtil.ValuesConnectUtil.ConnectValuesWithChar(entList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 转换列表中的制定字段进行连接
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName">字段名</param>
        /// <param name="wrapCharType">字符封装</param>
        /// <param name="trim">是否去掉两端的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_sysInfo> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType = Renrafen.CommonUtil.WrapCharType.NoWrap, bool trim = false)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_sysInfo> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_sysInfo> res = new List<Sys_sysInfo>();
            Sys_sysInfo ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_sysInfo();
                foreach (DataColumn dc in dt.Columns)
                {
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
