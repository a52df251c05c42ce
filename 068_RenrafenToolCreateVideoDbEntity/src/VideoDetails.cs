/*
 * Maps rows of the videoDetails table onto a typed object. Each property reads and writes one
 * column in a private EntityCustom, converting through DataConvert on read. VideoSize and
 * VideoLength are strings over nvarchar columns, so any units travel inside the text.
 * TransDataTableToEntityList fills one object per DataTable row, and Clone and the
 * ConnectValuesWithChar overloads all work on the wrapped store. The keys must match the
 * videoDetails columns created in UpdateDbSql.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Renrafen.Tool.CreateVideo.DbEntity
{
    /// <summary>
    /// Web接口-产品列表-制作视频记录表
    /// </summary>
    public class VideoDetails : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public VideoDetails()
        {
            // Binds every new instance to the videoDetails table, including the one Clone builds
            // before swapping its store.
            entityCus = new EntityCustom("videoDetails");//指定表名
        }

        /// <summary>
        /// The only storage for column values; each property below reads and writes it by key.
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
        /// id：Int 制作视频id
        /// </summary>
        public int Id 
        { 
             get { return DataConvert.ToInt(entityCus["id"]); }
             set { entityCus["id"] = value; }
        }
      
        /// <summary>
        /// itemId：Int 关联产品id
        /// </summary>
        public int ItemId 
        { 
             // The key is camelCase itemId, unlike the lowercase keys in sp_itemList, so a
             // DataTable column must carry that exact name to fill this property.
             get { return DataConvert.ToInt(entityCus["itemId"]); }
             set { entityCus["itemId"] = value; }
        }
      
        /// <summary>
        /// name：Text 视频名称
        /// </summary>
        public string Name 
        { 
             get { return DataConvert.ToString(entityCus["name"]); }
             set { entityCus["name"] = value; }
        }
      
        /// <summary>
        /// videoPath：Text 视频文件夹
        /// </summary>
        public string VideoPath 
        { 
             get { return DataConvert.ToString(entityCus["videoPath"]); }
             set { entityCus["videoPath"] = value; }
        }
      
        /// <summary>
        /// videoSize：Text 视频大小（M或B）
        /// </summary>
        public string VideoSize 
        { 
             // Kept as text with no conversion, so whatever unit the writer chose stays in the
             // string.
             get { return DataConvert.ToString(entityCus["videoSize"]); }
             set { entityCus["videoSize"] = value; }
        }
      
        /// <summary>
        /// videoLength：Text 视频长度（秒为单位）
        /// </summary>
        public string VideoLength 
        { 
             // Text like VideoSize, so callers parse it themselves if they need the number of
             // seconds.
             get { return DataConvert.ToString(entityCus["videoLength"]); }
             set { entityCus["videoLength"] = value; }
        }
      
        /// <summary>
        /// onlinekey：Text
        /// </summary>
        public string Onlinekey 
        { 
             get { return DataConvert.ToString(entityCus["onlinekey"]); }
             set { entityCus["onlinekey"] = value; }
        }
      
      
      /// <summary>
      /// 克隆获得一个新的对象实例
      /// </summary>
      /// <returns></returns>
      public VideoDetails Clone()
      {
          VideoDetails newEnt = new VideoDetails();
          // Replaces the store the constructor just made with a clone of this object's store,
          // reached through the private field of the same class.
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
        public static string ConnectValuesWithChar(IList<VideoDetails> list,string fieldName,char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not an empty string, before any joining happens.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            // Collects each record's EntityCustom in list order, because ValuesConnectUtil takes
            // EntityCustom lists.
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
        public static string ConnectValuesWithChar(IList<VideoDetails> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Same as the five-argument overload, with a comma as the separator.
            return ConnectValuesWithChar(list,fieldName,',',wrapCharType,trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<VideoDetails> TransDataTableToEntityList(DataTable dt)
        {
            IList<VideoDetails> res = new List<VideoDetails>();
            VideoDetails ent = null;
            // Builds one record per row, in row order. An empty table yields an empty list, and a
            // null dt throws when Rows is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new VideoDetails();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Stores each column under its own column name, so columns with no matching
                    // property are kept in the store too.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }
    }
}
