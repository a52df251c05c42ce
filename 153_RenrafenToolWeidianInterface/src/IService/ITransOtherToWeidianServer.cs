using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.ViewEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IService
{
    /// <summary>
    /// 转换为微店宝贝的业务接口
    /// </summary>
    public interface ITransOtherToWeidianServer : IServiceBase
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
        /// 获取宝贝自定义属性列表
        /// </summary>
        IList<Sp_sellProperty> GetSellPropertyList(int itemId);

        /// <summary>
        /// 获取宝贝属性列表
        /// </summary>
        IList<Sp_property> GetSpPropertyList(int itemId);

        /// <summary>
        /// 保存转换后的宝贝，返回新宝贝编号，失败为0
        /// </summary>
        int Save(TransDetailViewInfo viewInfo);

        /// <summary>
        /// 清除当前用户已转换的微店宝贝
        /// </summary>
        void ClearTransData();

        /// <summary>
        /// 插入图片缓存
        /// </summary>
        void InsertPictureCache(Sp_picturesCache picCache);
    }
}
