/*
 * Maps one sp_qrcode row, the QR code image made for an item, onto typed properties. Each property
 * reads and writes a named column of the single EntityCustom holder built in the constructor,
 * converting on read through DataConvert, and the EntityCustom override returns that holder. The
 * column keys match the columns of the sp_qrcode table that UpdateDbSql creates.
 */
using Renrafen.CommonUtil;

namespace Renrafen.Tool.QrCode.DbEntity
{
    /// <summary>
    /// 二维码表：每个商品生成的二维码图片
    /// </summary>
    public class Sp_qrcode : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_qrcode()
        {
            entityCus = new EntityCustom("sp_qrcode");//指定表名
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
        /// id：二维码编号
        /// </summary>
        public int Id
        {
             // The table column is IDENTITY(1,1), so ids assigned by the database start at 1 and
             // rise by one.
             get { return DataConvert.ToInt(entityCus["id"]); }
             set { entityCus["id"] = value; }
        }

        /// <summary>
        /// itemId：商品编号（sp_item.id）
        /// </summary>
        public int ItemId
        {
             // The itemId column is nullable in the table definition, and no foreign key ties it
             // to sp_item.
             get { return DataConvert.ToInt(entityCus["itemId"]); }
             set { entityCus["itemId"] = value; }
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
        /// pic：商品主图
        /// </summary>
        public string Pic
        {
             get { return DataConvert.ToString(entityCus["pic"]); }
             set { entityCus["pic"] = value; }
        }

        /// <summary>
        /// qrpic：二维码图片（相对程序目录的路径）
        /// </summary>
        public string Qrpic
        {
             // Readers must combine this path with the program directory before opening the file.
             // The column is nvarchar(500), the same limit as pic and showurl.
             get { return DataConvert.ToString(entityCus["qrpic"]); }
             set { entityCus["qrpic"] = value; }
        }

        /// <summary>
        /// showurl：商品展示地址
        /// </summary>
        public string Showurl
        {
             get { return DataConvert.ToString(entityCus["showurl"]); }
             set { entityCus["showurl"] = value; }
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
