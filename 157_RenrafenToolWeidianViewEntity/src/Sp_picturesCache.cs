/*
 * Maps one sp_picturesCache row, which links a source image address to its local file and its
 * uploaded address, onto typed properties. Every property reads and writes a named column in the
 * single EntityCustom holder built by the constructor, converting on read through DataConvert. The
 * EntityCustom override hands out that same holder, so the object keeps no state outside it.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.Weidian.ViewEntity
{
    /// <summary>
    /// 图片缓存：源图片地址、本地文件和已上传后的地址（表 sp_picturesCache）
    /// </summary>
    public class Sp_picturesCache : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_picturesCache()
        {
            entityCus = new EntityCustom("sp_picturesCache");//指定表名
        }

        /// <summary>
        /// Assigned once in the constructor and never replaced, so the holder returned below is the
        /// one every property writes to.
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
        /// id：编号
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// sourceUrl：源图片地址
        /// </summary>
        public string Sourceurl
        {
            get { return DataConvert.ToString(entityCus["sourceUrl"]); }
            set { entityCus["sourceUrl"] = value; }
        }

        /// <summary>
        /// localPath：本地路径
        /// </summary>
        public string Localpath
        {
            get { return DataConvert.ToString(entityCus["localPath"]); }
            set { entityCus["localPath"] = value; }
        }

        /// <summary>
        /// targetUrl：上传后的图片地址
        /// </summary>
        public string Targeturl
        {
            get { return DataConvert.ToString(entityCus["targetUrl"]); }
            set { entityCus["targetUrl"] = value; }
        }

        /// <summary>
        /// modifytime：修改时间
        /// </summary>
        public DateTime Modifytime
        {
            // Nothing in this class fills modifytime, so callers must set it themselves whenever a
            // row changes.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
    }
}
