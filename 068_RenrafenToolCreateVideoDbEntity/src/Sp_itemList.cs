/*
 * Maps rows of the sp_itemList table onto a typed object. Each property reads and writes one named
 * column in a single private EntityCustom, converting through DataConvert on read.
 * TransDataTableToEntityList builds one such object per DataTable row by copying every column by
 * name. Clone copies the underlying store into a fresh instance. The two ConnectValuesWithChar
 * overloads unwrap a list of these objects to their stores and let ValuesConnectUtil join one
 * field across it. The column keys used here must match the sp_itemList columns created in
 * UpdateDbSql.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Renrafen.Tool.CreateVideo.DbEntity
{
    /// <summary>
    /// 产品表
    /// </summary>
    public class Sp_itemList : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_itemList()
        {
            // The table name is fixed here, so every new instance, including the one Clone builds,
            // starts bound to sp_itemList.
            entityCus = new EntityCustom("sp_itemList");//指定表名
        }

        /// <summary>
        /// Holds every column value. The properties below are views onto it, not fields of their
        /// own, so a value set through EntityCustom is what the matching property returns.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }


      
        /// <summary>
        /// id： 产品id
        /// </summary>
        public int Id 
        { 
             // The key is lowercase id, the same key TransDataTableToEntityList stores under when
             // the DataTable column is named id.
             get { return DataConvert.ToInt(entityCus["id"]); }
             set { entityCus["id"] = value; }
        }
      
        /// <summary>
        /// detailurl： 产品详细页地址
        /// </summary>
        public string Detailurl 
        { 
             get { return DataConvert.ToString(entityCus["detailurl"]); }
             set { entityCus["detailurl"] = value; }
        }
      
        /// <summary>
        /// sysid：商品系统id
        /// </summary>
        public int Sysid 
        { 
             get { return DataConvert.ToInt(entityCus["sysid"]); }
             set { entityCus["sysid"] = value; }
        }
      
        /// <summary>
        /// onlinekey：sszg网站编码key
        /// </summary>
        public string Onlinekey 
        { 
             get { return DataConvert.ToString(entityCus["onlinekey"]); }
             set { entityCus["onlinekey"] = value; }
        }
      
        /// <summary>
        /// name：产品名称
        /// </summary>
        public string Name 
        { 
             get { return DataConvert.ToString(entityCus["name"]); }
             set { entityCus["name"] = value; }
        }
      
        /// <summary>
        /// modifytime：修改时间
        /// </summary>
        public DateTime Modifytime 
        { 
             get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
             set { entityCus["modifytime"] = value; }
        }
      
        /// <summary>
        /// sszgusername：工程用户名
        /// </summary>
        public string Sszgusername 
        { 
             get { return DataConvert.ToString(entityCus["sszgusername"]); }
             set { entityCus["sszgusername"] = value; }
        }
      
      
      /// <summary>
      /// 克隆获得一个新的对象实例
      /// </summary>
      /// <returns></returns>
      public Sp_itemList Clone()
      {
          Sp_itemList newEnt = new Sp_itemList();
          // The store made by the constructor is thrown away and replaced with the clone of this
          // object's store. The private field is reachable here because both objects are
          // Sp_itemList.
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
        public static string ConnectValuesWithChar(IList<Sp_itemList> list,string fieldName,char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string, and ValuesConnectUtil
            // is never called.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            // Unwraps each entity to its EntityCustom in list order, because ValuesConnectUtil
            // works on EntityCustom lists.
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
        public static string ConnectValuesWithChar(IList<Sp_itemList> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Same as the five-argument overload, with a comma as the separator.
            return ConnectValuesWithChar(list,fieldName,',',wrapCharType,trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_itemList> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_itemList> res = new List<Sp_itemList>();
            Sp_itemList ent = null;
            // Builds one entity per row, in row order. An empty table gives an empty list, not
            // null, and a null dt throws when Rows is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_itemList();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied under its own column name, including columns that no
                    // property reads.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }
    }
}
