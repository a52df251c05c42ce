using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Windows.Forms;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// 商品编辑完成，带回修改过的商品编号
    /// </summary>
    public delegate void ItemEditCompleteEventHandle(IList<int> modifyItemIdList);

    /// <summary>
    /// ItemMogujiePresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IItemMogujiePresenter : IPresenterBase
    {
        event ItemEditCompleteEventHandle ItemEditComplete;

        ISellPropertyPresrenter SellPropertyPresrenter { get; }

        /// <summary>
        /// The category-change event is wired only when the presenter is first created, so it fires
        /// once per change however often the property is read.
        /// </summary>
        IPropertyPresenter PropertyPresenter { get; }

        IDescPresenter DescPresenter { get; }

        IEditDescPresenter EditDescPresenter { get; set; }

        string BodyHtml { get; set; }

        /// <summary>
        /// Stores the current list, item and shop for later category changes; the view is shown
        /// only when the item has a category record.
        /// </summary>
        void Start(IList<int> itemIdList, int itemId, int shopId);

        void OnClose();

        /// <summary>
        /// 获取上传任务下的所有商品
        /// </summary>
        /// <returns></returns>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 获取指定的商品主体类
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <returns></returns>
        Sp_item GetSpItem(int itemId);

        /// <summary>
        /// 获取对应的图片
        /// </summary>
        /// <returns></returns>
        IList<Sp_pictures> GetPicture(int itemId);

        /// <summary>
        /// 获取指定商品的分类信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_sysSort GetSysSortByItemId(int itemId);

        /// <summary>
        /// 获取对应的图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="picType">图片类型：0:商品图片；1：描述图片</param>
        /// <returns></returns>
        IList<Sp_pictures> GetSppicturesList(int itemId, int picType);

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        bool OnSaveItem(int itemId);

        /// <summary>
        /// 选择店铺分类
        /// </summary>
        /// <param name="oldShopSortList"></param>
        void OnSelectShopSort(IList<int> oldShopSortList);

        /// <summary>
        /// 获取对应的系统分类信息
        /// </summary>
        /// <param name="sysSortId"></param>
        /// <returns></returns>
        Sp_sysSort GetSpSysSort(int sysSortId);

        /// <summary>
        /// 切换商品
        /// </summary>
        /// <param name="itemId"></param>
        void ChangeItem(IList<int> itemIdList, int itemId, int shopId);

        /// <summary>
        /// 删除不需要的a标签
        /// </summary>
        void OnClearATag();

        /// <summary>
        /// 删除无用的图片
        /// </summary>
        void OnRemoveUselessPictures();

        /// <summary>
        /// 编辑描述信息
        /// </summary>
        void OnEditDesc();

        /// <summary>
        /// 获取上传任务
        /// </summary>
        Sp_uploadTaskDetail GetUploadDetail(int itemId);
    }
}
