using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    /// <summary>
    /// Presenter for the transfer result grid; it holds the query and every batch edit action the
    /// screen offers, and hands each batch job to its own view or service.
    /// </summary>
    public interface ITransDetailResultPresenter:ICommonPresenterBase
    {
        /// <summary>
        /// The batch edit type list is passed on to the grid and to the progress views, so it
        /// decides which batch actions they offer.
        /// </summary>
        void Start(IList<int> batchEditTypeList);
        /// <summary>
        /// The control this presenter drives, for the host screen to place in its layout.
        /// </summary>
        UserControl TransDetailResultView { get; }
        /// <summary>
        /// Forwards to the view, which hides the picture move button by permission.
        /// </summary>
        void HidePicMoveButton();
        /// <summary>
        /// The flag narrows the query to successful or failed transfers; the overload without it
        /// takes only the search text.
        /// </summary>
        void OnQueryTransferRecords(string searchName, bool isTransSuccess);
        /// <summary>
        /// 根据查询条件查询已经转入的商品
        /// </summary>
        /// <param name="searchName"></param>
        void OnQueryTransferRecords(string searchName);
        /// <summary>
        /// 图片移动
        /// </summary>
        /// <param name="itemIds"></param>
        void OnPictureMove(IList<int> itemIds);
        /// <summary>
        /// 修改商品
        /// </summary>
        /// <param name="itemId"></param>
        void OnModifyItem(int itemId);
        /// <summary>
        /// 保存修改商品的时候顺便批量修改描述信息
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="itemErrMsgDic"></param>
        /// <param name="itemId"></param>
        void OnModifyItemList(IList<int> itemIdList, Dictionary<int, string> itemErrMsgDic, int itemId);
        /// <summary>
        /// 批量修改商品
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editType"></param>
        /// <param name="editValue"></param>
        void OnBatchModifyItems(IList<int> itemIds, BatchEditTypeEnum editType, string editValue);
        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="itemId"></param>
        void OnDeleteItem(int itemId);
        /// <summary>
        /// CAP属性过滤
        /// </summary>
        void CapFilter(int sysId, IDictionary<string, string> allItemIdAndNameList);
        /// <summary>
        /// 导出商品
        /// </summary>
        void OnExportItem();
         /// <summary>
        /// 导出商品
        /// </summary>
        /// <param name="exportViewEntityList">选择导出的商品放在这里</param>
        void OnExportItem(IList<ExportViewEntity> exportViewEntityList);

        /// <summary>
        /// 商品检查
        /// </summary>
        bool OnItemCheck(IList<int> itemIdList);

        /// <summary>
        /// Checks a single item against the rules of the given platform; SysEnum values are
        /// platform codes, so the number passed must match a defined member.
        /// </summary>
        void OnCheckOneItem(int itemId, ViewEntity.SysEnum sysEnum);
        /// <summary>
        /// 批量禁止货源或上架
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="batchEditTypeEnum"></param>
        void OnBatchRefresh(IList<int> itemIdList, BatchEditTypeEnum batchEditTypeEnum);
        /// <summary>
        /// 根据商品列表获得商品属性列表
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        IList<Sp_sysSort> GetSpsysSortListBySpItemList(IList<int> itemIds);
        /// <summary>
        /// 批量添加水印，修改图片，商品描述，价格，名称，描述增加，保存修改后的商品信息
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="rowIndexList"></param>
        void OnWaterMark(List<int> itemIdList, List<int> rowIndexList);
        /// <summary>
        /// 获取选中的行对应的行数据
        /// </summary>
        /// <param name="dicRowIndexAndItemId"></param>
        /// <returns></returns>
        Dictionary<int, Sp_item> GetSpitemByRowIndex(Dictionary<int, int> dicRowIndexAndItemId);
        /// <summary>
        /// 添加水印之后刷新行
        /// </summary>
        /// <param name="rowIndexList"></param>
        void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList);
        /// <summary>
        /// 批量去水印
        /// </summary>
        /// <param name="itemIdList"></param>
        void OnRevertWaterMark(List<int> itemIdList);
        /// <summary>
        /// 批量自动整理
        /// </summary>
        /// <param name="itemIdList"></param>
        void OnAutoOrder(List<int> itemIdList);
        /// <summary>
        /// 优化名称
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        DialogResult  OnNameOptimization(List<int> itemIdList,int sysId);
        /// <summary>
        /// 生成手机端描述
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="rowIndexList"></param>
        void OnCreateMobileDesc(List<int> itemIdList, List<int> rowIndexList);
        /// <summary>
        /// 显示手机端描述
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="rowIndexList"></param>
        void OnShowMobileDesc(List<int> itemIdList, List<int> rowIndexList);
        /// <summary>
        /// 判断是否是高级会员
        /// </summary>
        /// <param name="funName"></param>
        /// <returns></returns>
        bool NeedOrderHighVer(string funName);
        /// <summary>
        /// 批量清理超标描述
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns>更改前后的描述</returns>
        List<Sp_itemContentDescViewEntity> OnBathClearDesc(List<int> itemIdList);
        /// <summary>
        /// 将修改前后的描述呈现出来
        /// </summary>
        /// <param name="resultList"></param>
        void OnShowClearCxDescResult(List<Sp_itemContentDescViewEntity> resultList);
        /// <summary>
        /// 批量 替空图 替换超标图 描述突破5张必须五张 &lt; 数量5 ，6-11张 中图替换主图 &lt;=数量11 ，主图替换中图 &lt;=数量11
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        List<ItemPicViewEntity> OnReplacePic(List<int> itemIdList);
        /// <summary>
        /// 批处理检查批量组合成功有多少张图片在描述中没有的返回必填图片信息
        /// </summary>
        /// <param name="listItem"></param>
        void CheckRequiredAndAdd(IList<Sp_item> listItem);
        /// <summary>
        /// 展示批量修改图片的进度条
        /// </summary>
        /// <param name="resultList"></param>
        void OnShowReplacePicView(List<ItemPicViewEntity> resultList);
        /// <summary>
        /// 替换主图
        /// </summary>
        /// <param name="resultList"></param>
        void SellProPicReplaceMainPic(List<int> resultList);
        /// <summary>
        /// 批量给描述图片追加商品编号，放在集合的最后面
        /// </summary>
        /// <param name="itemIds"></param>
        void SignNameRepItem(IList<int> itemIds);
        /// <summary>
        /// 保存商品项后刷新界面商品项
        /// </summary>
        /// <param name="modifyItemIdList"></param>
        void RefreshTransDetailResult(IList<int> modifyItemIdList);
        /// <summary>
        /// 批量修改商品中进度条调用，目地为了替换列表中的商品数据为最新
        /// </summary>
        /// <param name="resultList"></param>
        void ClearBrandKeyByItemIds(List<int> resultList);
        /// <summary>
        /// 排序栏目控件的展示，包括与其他栏目交换，保存同时刷新，复制栏目结构
        /// </summary>
        void ShowControls();
        /// <summary>
        /// 获取所有被选中的商品ID
        /// </summary>
        /// <returns></returns>
        List<int> GetSelectedItemIdList();
        /// <summary>
        /// 快速检查图片
        /// </summary>
        /// <param name="itemIdList"></param>
        void OnQuickCheckPicture(List<int> itemIdList);
        /// <summary>
        /// 快速图片检查之后表格刷新
        /// </summary>
        void CheckItemPicReRefreshTransDetailResult();
        /// <summary>
        /// 批量上传图片后修改描述
        /// </summary>
        /// <param name="itemIdList"></param>
        void UpdateSpitemContent(List<int> itemIdList);
        /// <summary>
        /// 根据商品属性id获取Sys_sysSort对象
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        Sys_sysSort GetSpSortById(int sortId);
        /// <summary>
        /// 根据商品id获取该商品的属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_sysSort GetSpSortByItemId(int itemId);
        /// <summary>
        /// 批量图片翻转
        /// </summary>
        /// <param name="itemIdList"></param>
        void ReversalPic(List<int> itemIdList);
        /// <summary>
        /// 去除标题敏感词
        /// </summary>
        /// <param name="keywords"></param>
        /// <param name="resultList"></param>
        void ClearKeyWord(List<string> keywords, List<int> resultList);
        /// <summary>
        /// 批量屏蔽词过滤，并返回检查结果
        /// </summary>
        /// <param name="itemIdList"></param>
        void OnQuickShieldCheck(List<int> itemIdList);
    }
}
