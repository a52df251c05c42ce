namespace Renrafen.Tool.ShopCopy.Presenter
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using Renrafen.Tool.ComModule.CommOperate.DbEntity;
    using Renrafen.Tool.ComModule.CommOperate.IPresenter;
    using Renrafen.Tool.ComModule.CommOperate.IService;
    using Renrafen.Tool.ComModule.Download.Service;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ShopCopy.Common;
    using Renrafen.Tool.ShopCopy.IPresenter;
    using Renrafen.Tool.ShopCopy.IService;
    using Renrafen.Tool.ShopCopy.IView;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;

    /// <summary>
    /// 第三步：在后台线程中逐个下载待下载商品的详情（淘宝 item.get、拍拍 GetItem、阿里巴巴 offer.get），
    /// 保存到 sp_item、sp_pictures、sp_itemContent（淘宝商品由共用的淘宝下载保存，另有类目、属性和销售属性），并记下每个商品的下载状态（1：成功，2：失败）
    /// </summary>
    public class DownloadDetailsPresenter : IDownloadDetailsPresenter
    {
        private IDownloadDetailsView _downloadDetailsView;
        private IShopCopyCommonService _shopCopyCommonService;
        private ISpWaitDownloadItemService _downloadItemService;

        private volatile bool _stop;
        private int _successCount;
        private int _failCount;

        public DownloadDetailsPresenter(IDownloadDetailsView downloadDetailsView, IShopCopyCommonService shopCopyCommonService, ISpWaitDownloadItemService downloadItemService)
        {
            this._shopCopyCommonService = shopCopyCommonService;
            this._downloadItemService = downloadItemService;
            this._downloadItemService.ToolCode = CommonData.ToolCode;
            this._downloadDetailsView = downloadDetailsView;
            this._downloadDetailsView.DownloadDetailsPresenter = this;
        }

        /// <summary>
        /// 开始下载未下载的商品
        /// </summary>
        public void Start()
        {
            this._shopCopyCommonService.UpdateOperation(StepEnum.DownLoad);
            this._downloadDetailsView.ShowView();

            IList<Sp_waitDownloadItem> itemList = this._downloadItemService.GetUnDownLoadList(CurrentLoginUser.UserName, 0) ?? new List<Sp_waitDownloadItem>();
            this._stop = false;
            this._successCount = 0;
            this._failCount = 0;
            this._downloadDetailsView.ShowProgress(0, itemList.Count, "正在下载商品详情");
            Thread thread = new Thread(DownloadData) { IsBackground = true };
            thread.Start(itemList);
        }

        public void OnStop()
        {
            this._stop = true;
        }

        /// <summary>
        /// 下一步：选择要复制到的店铺
        /// </summary>
        public void OnNextStep()
        {
            IChooseShopPresenter chooseShopPresenter = ObjectGetter.GetPresenter<IChooseShopPresenter>();
            chooseShopPresenter.ToolCode = CommonData.ToolCode;
            chooseShopPresenter.Start();
        }

        public void OnBeforeStep()
        {
            ObjectGetter.GetPresenter<IChooseItemPresenter>().Start();
        }

        private void DownloadData(object obj)
        {
            IList<Sp_waitDownloadItem> itemList = obj as IList<Sp_waitDownloadItem>;
            try
            {
                foreach (Sp_waitDownloadItem waitItem in itemList)
                {
                    if (this._stop)
                    {
                        break;
                    }
                    bool isSuccess = false;
                    try
                    {
                        isSuccess = DownloadSingleItem(waitItem);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("下载商品" + waitItem.Onlinekey + "详情出现异常", ex);
                    }
                    waitItem.Downloadstate = isSuccess ? 1 : 2;
                    this._downloadItemService.Update(waitItem);
                    if (isSuccess)
                    {
                        this._successCount++;
                    }
                    else
                    {
                        this._failCount++;
                    }
                    int curValue = this._successCount + this._failCount;
                    string info = string.Format("共{0}个商品，已下载{1}个，失败{2}个", itemList.Count, this._successCount, this._failCount);
                    InvokeOnUi(() => this._downloadDetailsView.ShowProgress(curValue, itemList.Count, info));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                InvokeOnUi(() => this._downloadDetailsView.ShowEnd(this._successCount, this._failCount));
            }
        }

        /// <summary>
        /// 在界面线程上执行（程序启动时建立 InvokeLabel）
        /// </summary>
        private static void InvokeOnUi(Action action)
        {
            if (ToolServer.InvokeLabel != null && ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// 下载一个商品的详情并保存
        /// </summary>
        private bool DownloadSingleItem(Sp_waitDownloadItem waitItem)
        {
            if (waitItem.Sysid == 1)
            {
                Session session = new Session(DbTypeEnum.MySql, ToolServer.GetDbConnString(CommonData.ToolCode));
                return new TaobaoDownloadDetailService { ToolCode = CommonData.ToolCode }.DownloadOne(session, waitItem, waitItem.Sysid) == null;
            }
            Sp_item spItem = new Sp_item();
            spItem.Sysid = waitItem.Sysid;
            spItem.Onlinekey = waitItem.Onlinekey;
            spItem.Name = waitItem.Name;
            spItem.Detailurl = waitItem.Detailurl;
            spItem.Showurl = waitItem.Detailurl;
            spItem.Selltype = "b";
            spItem.Selltypename = "一口价";
            spItem.Validdate = "7";
            spItem.Onsell = "0";
            spItem.Sszgusername = CurrentLoginUser.UserName;
            spItem.Crtdate = DateTime.Now;
            spItem.Modifydate = DateTime.Now;
            spItem.Del = 0;
            List<string> pictureUrls = new List<string>();
            string content;

            if (waitItem.Sysid == 2)
            {
                Open.Paipai.Request.GetItemRequest request = new Open.Paipai.Request.GetItemRequest(new Open.Paipai.Request.GetItemDTO { ItemCode = waitItem.Onlinekey, NeedDetailInfo = 1 });
                Open.Paipai.Response.GetItemResponse response = ToolServer.Paipai.Item.GetItem(request);
                if (response == null || response.IsError)
                {
                    Log.WriteLog("下载拍拍商品" + waitItem.Onlinekey + "失败：" + (response == null ? "null" : response.ErrMsg));
                    return false;
                }
                spItem.Name = response.ItemName;
                AddPictureUrl(pictureUrls, response.PicLink);
                AddPictureUrl(pictureUrls, response.PicLink1);
                AddPictureUrl(pictureUrls, response.PicLink2);
                AddPictureUrl(pictureUrls, response.PicLink3);
                AddPictureUrl(pictureUrls, response.PicLink4);
                // 拍拍的详情信息是HTML编码的文本
                content = System.Net.WebUtility.HtmlDecode(response.DetailInfo);
            }
            else
            {
                Alibaba.Api.Request.OfferGetRequest request = new Alibaba.Api.Request.OfferGetRequest();
                request.OfferId = DataConvert.ToLong(waitItem.Onlinekey);
                Alibaba.Api.Response.OfferGetResponse response = ToolServer.Alibaba.GetOffer(request);
                Alibaba.Api.Domain.Offer offer = null;
                if (response != null && !response.IsError && response.Responses != null && response.Responses.Count > 0
                    && response.Responses[0].Result != null && response.Responses[0].Result.Result != null
                    && response.Responses[0].Result.Result.Offers != null && response.Responses[0].Result.Result.Offers.Count > 0)
                {
                    offer = response.Responses[0].Result.Result.Offers[0];
                }
                if (offer == null)
                {
                    Log.WriteLog("下载阿里巴巴商品" + waitItem.Onlinekey + "失败：" + (response == null ? "null" : response.Body));
                    return false;
                }
                spItem.Name = offer.Subject;
                if (offer.ImageList != null)
                {
                    foreach (Alibaba.Api.Domain.ProductImage image in offer.ImageList)
                    {
                        AddPictureUrl(pictureUrls, image.OriginalImageURI);
                    }
                }
                content = string.Empty;
            }

            spItem.Photo = pictureUrls.Count > 0 ? pictureUrls[0] : string.Empty;
            SaveItem(spItem, pictureUrls, content);
            return true;
        }

        private static void AddPictureUrl(List<string> pictureUrls, string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                pictureUrls.Add(url.StartsWith("//") ? "http:" + url : url);
            }
        }

        /// <summary>
        /// 在一个事务中保存商品、图片和描述
        /// </summary>
        private static void SaveItem(Sp_item spItem, List<string> pictureUrls, string content)
        {
            Session session = new Session(DbTypeEnum.MySql, ToolServer.GetDbConnString(CommonData.ToolCode));
            try
            {
                session.BeginTransaction();
                int itemId = session.Insert(spItem).Id;
                for (int i = 0; i < pictureUrls.Count; i++)
                {
                    Sp_pictures picture = new Sp_pictures();
                    picture.Itemid = itemId;
                    // 序号按选择店铺一步（ChooseShopPresenter）的读法：阿里巴巴的从0开始，拍拍的从1开始
                    picture.Picindex = spItem.Sysid == 2 ? i + 1 : i;
                    picture.Url = pictureUrls[i];
                    // 图片下载到本地：转换、检测、上传和导出都读取图片的 Localpath
                    picture.Localpath = DownloadDetailService.DownloadPicture(pictureUrls[i], CommonData.ToolCode);
                    session.Insert(picture);
                }
                Sp_itemContent itemContent = new Sp_itemContent();
                itemContent.Itemid = itemId;
                itemContent.Content = content ?? string.Empty;
                itemContent.Modifydate = DateTime.Now;
                session.Insert(itemContent);
                session.Commit();
            }
            catch
            {
                session.Rollback();
                throw;
            }
        }
    }
}
