using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.Weidian.IDao
{
    /// <summary>
    /// 转换为微店宝贝的数据访问接口
    /// </summary>
    public interface ITransOtherToWeidianDao : IDaoBase
    {
        /// <summary>
        /// 获取当前用户的宝贝列表
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 获取宝贝图片列表
        /// </summary>
        IList<VDSp_pictures> GetSpPicturesList(int itemId);

        /// <summary>
        /// 获取宝贝详情
        /// </summary>
        string GetContent(int itemId);

        /// <summary>
        /// 保存转换后的宝贝（宝贝、图片、属性、自定义属性、详情和转换记录），返回新宝贝编号，失败为0
        /// </summary>
        int Save(TransDetailViewInfo viewInfo);

        /// <summary>
        /// 获取宝贝自定义属性列表
        /// </summary>
        IList<Sp_sellProperty> GetSellPropertyList(int itemId);

        /// <summary>
        /// 清除当前用户已转换的微店宝贝
        /// </summary>
        void ClearTransData();

        /// <summary>
        /// 获取宝贝属性列表
        /// </summary>
        IList<Sp_property> GetSpPropertyList(int itemId);

        /// <summary>
        /// 获取宝贝属性列表（带系统属性）
        /// </summary>
        IList<Sp_property> GetItemProperties(int itemId);

        /// <summary>
        /// 插入图片
        /// </summary>
        void InsertPicture(VDSp_pictures picture);

        /// <summary>
        /// 插入图片缓存（同一源地址和本地路径只存一条）
        /// </summary>
        void InsertPictureCache(Sp_picturesCache picCache);

        /// <summary>
        /// 清空图片缓存
        /// </summary>
        void ClearPictureCache();
    }
}
