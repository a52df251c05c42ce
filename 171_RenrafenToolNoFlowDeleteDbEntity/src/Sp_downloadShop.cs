/*
 * Maps one row of the sp_downloadShop table onto typed properties. Every property reads and writes
 * a column in the EntityCustom created by the constructor, and converts on read through
 * DataConvert. The column keys used in the getters and setters must therefore match the table's
 * column names.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.NoFlowDelete.DbEntity
{
    /// <summary>
    /// 查找无流量商品的店铺（只保存一个）
    /// </summary>
    public class Sp_downloadShop : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_downloadShop()
        {
            // The table name given here is the one the EntityCustom binds to, and every instance
            // gets its own EntityCustom.
            entityCus = new EntityCustom("sp_downloadShop");//指定表名
        }

        /// <summary>
        /// Backing store for all columns; it is assigned only in the constructor.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            // Returns the same object the properties use, so values set through either one are the
            // same data.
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
        /// sysid：平台
        /// </summary>
        public int Sysid
        {
             get { return DataConvert.ToInt(entityCus["sysid"]); }
             set { entityCus["sysid"] = value; }
        }

        /// <summary>
        /// shopId：店铺（sys_shop.id），下架、删除商品用
        /// </summary>
        public int ShopId
        {
             // This key is spelled "shopId" with a capital I, unlike the other lower-case keys,
             // and the getter and setter must use the same spelling.
             get { return DataConvert.ToInt(entityCus["shopId"]); }
             set { entityCus["shopId"] = value; }
        }

        /// <summary>
        /// nick：掌柜昵称
        /// </summary>
        public string Nick
        {
             get { return DataConvert.ToString(entityCus["nick"]); }
             set { entityCus["nick"] = value; }
        }

        /// <summary>
        /// shopurl：店铺地址
        /// </summary>
        public string Shopurl
        {
             get { return DataConvert.ToString(entityCus["shopurl"]); }
             set { entityCus["shopurl"] = value; }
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
        /// modifytime：修改时间
        /// </summary>
        public DateTime Modifytime
        {
             get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
             set { entityCus["modifytime"] = value; }
        }
    }
}
