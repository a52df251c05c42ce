/*
 * Maps one row of the sp_itemList table onto typed properties. Each property is backed by a named
 * column in the EntityCustom built in the constructor and is converted on read through
 * DataConvert. Sysid separates the rows of the two uses that share the table, and Status stores
 * the item's processing state as an integer.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.NoFlowDelete.DbEntity
{
    /// <summary>
    /// 店铺商品表：sysid=1 为查找无流量商品的商品，sysid=2 为清理图片空间的商品（与 CreateVideo/ShopCopy 的 sp_itemList 同表，多 code、status 两列）
    /// </summary>
    public class Sp_itemList : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_itemList()
        {
            // Binds the instance to sp_itemList, and each instance gets its own EntityCustom.
            entityCus = new EntityCustom("sp_itemList");//指定表名
        }

        /// <summary>
        /// Backing store for every column; it is assigned only in the constructor.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            // Returns the same store the properties use, so values set through either one are the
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
        /// detailurl：商品详细页地址
        /// </summary>
        public string Detailurl
        {
             get { return DataConvert.ToString(entityCus["detailurl"]); }
             set { entityCus["detailurl"] = value; }
        }

        /// <summary>
        /// sysid：用途（1 无流量商品，2 图片空间）
        /// </summary>
        public int Sysid
        {
             // Both uses share the table, so this value is what tells their rows apart.
             get { return DataConvert.ToInt(entityCus["sysid"]); }
             set { entityCus["sysid"] = value; }
        }

        /// <summary>
        /// onlinekey：线上商品编号
        /// </summary>
        public string Onlinekey
        {
             get { return DataConvert.ToString(entityCus["onlinekey"]); }
             set { entityCus["onlinekey"] = value; }
        }

        /// <summary>
        /// name：商品名称
        /// </summary>
        public string Name
        {
             get { return DataConvert.ToString(entityCus["name"]); }
             set { entityCus["name"] = value; }
        }

        /// <summary>
        /// code：商家编码
        /// </summary>
        public string Code
        {
             get { return DataConvert.ToString(entityCus["code"]); }
             set { entityCus["code"] = value; }
        }

        /// <summary>
        /// status：处理状态（NoFlowItemStateEnum）
        /// </summary>
        public int Status
        {
             // The state is kept as a plain integer and read back through DataConvert.ToInt;
             // converting it to NoFlowItemStateEnum is left to the caller.
             get { return DataConvert.ToInt(entityCus["status"]); }
             set { entityCus["status"] = value; }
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
    }
}
