/*
 * Maps one sp_pictures row, a picture belonging to an item, onto typed properties. These
 * properties read and write named columns of the single EntityCustom holder created in the
 * constructor, which is the same holder the EntityCustom override returns.
 */
using Renrafen.CommonUtil;

namespace Renrafen.Tool.Weidian.ViewEntity
{
    /// <summary>
    /// 微店产品图片（表 sp_pictures）
    /// </summary>
    public class VDSp_pictures : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public VDSp_pictures()
        {
            entityCus = new EntityCustom("sp_pictures");//指定表名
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
        /// itemId：商品编号
        /// </summary>
        public int Itemid
        {
            // Several rows may carry the same Itemid, because this class enforces no uniqueness.
            get { return DataConvert.ToInt(entityCus["itemId"]); }
            set { entityCus["itemId"] = value; }
        }

        /// <summary>
        /// localpath：本地路径
        /// </summary>
        public string Localpath
        {
            // The column key here is lowercase localpath, unlike localPath in Sp_picturesCache, so
            // key strings cannot be shared between the two classes.
            get { return DataConvert.ToString(entityCus["localpath"]); }
            set { entityCus["localpath"] = value; }
        }

        /// <summary>
        /// url：网络地址（已传到微店的图片地址）
        /// </summary>
        public string Url
        {
            get { return DataConvert.ToString(entityCus["url"]); }
            set { entityCus["url"] = value; }
        }
    }
}
