/*
 * Converts a Taobao TopResponse into an UploadMessage for the Taobao upload services that derive
 * from this class, such as the item-delete service.
 */
using System;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.Upload.DtoEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.DbEntity;
using Top.Api;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    class TaobaoService:CommonBaseService
    {
        protected UploadMessage GetUploadMessage(TopResponse response)
        {
            UploadMessage uploadMessage = new UploadMessage();
            // Failures are checked in this order. A null response gives a fixed connection-failure
            // text. A non-empty SubErrMsg is shown as it is. Otherwise the text comes from the
            // system config lookup keyed by SubErrCode.
            if (response == null || (response != null && response.IsError))
            {
                uploadMessage.IsOk = false;
                if (response == null)
                {
                    uploadMessage.ErrorMessage = "链接淘宝服务器失败";
                }
                else if (!String.IsNullOrEmpty(response.SubErrMsg))
                {
                    uploadMessage.ErrorMessage = response.SubErrMsg;
                }
                else
                {
                    // In this branch SubErrMsg is empty, so the last argument passed is always
                    // ErrMsg.
                    uploadMessage.ErrorMessage = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("Error", "Taobao", response.SubErrCode, String.IsNullOrEmpty(response.SubErrMsg) ? response.ErrMsg : response.SubErrMsg);
                }
            }
            else
            {
                uploadMessage.IsOk = true;
                uploadMessage.ErrorMessage = string.Empty;
            }
            return uploadMessage;
        }
    }
}
