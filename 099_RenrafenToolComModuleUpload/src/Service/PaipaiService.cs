/*
 * Converts a Paipai API response into an UploadMessage for services built on this class. On an API
 * error it also reports the fault through ToolServer.RenrafenData before choosing the message
 * text.
 */
using System;
using Renrafen.ApiClient.Paipai.Tool;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.Upload.DtoEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Open.Paipai.Response;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    class PaipaiService:CommonBaseService
    {
        protected UploadMessage GetUploadMessage(PaiPaiResponse response, Sys_shop shop)
        {
            UploadMessage uploadMessage = new UploadMessage();
            // A null response gets a fixed cannot-connect text. The error branch needs a non-null
            // shop and ToolCode, because both are dereferenced there.
            if (response == null || (response != null && response.IsError))
            {
                uploadMessage.IsOk = false;
                if (response == null)
                {
                    uploadMessage.ErrorMessage = "链接不到拍拍服务器";
                }
                else
                {
                    // The fault report uses the tool code plus "_UploadPaipaiError" as both key
                    // and system key, e.g. code "X" gives "X_UploadPaipaiError".
                    string key = ToolCode.ToString() + "_UploadPaipaiError";
                    string sysKey = key;
                    Renrafen.ToolBox.Tool.ToolServer.RenrafenData.UploadFaultReason(key, sysKey, shop.Username, shop.Name, "2", "拍拍",
                        response.ErrMsg + "(" + response.ErrCode + ")");

                    // Code "9998" gets a wait-two-minutes message citing the call-rate limit. Code
                    // "8192", or an ErrMsg containing SocketTimeout in any letter case, gets a
                    // retry prefix. Anything else is shown as ErrMsg(ErrCode), e.g. "bad(100)".
                    if (response.ErrCode == "9998")
                    {
                        uploadMessage.ErrorMessage = "请过2分钟后再重新上传。失败原因：拍拍接口调用频率超过限制(" + response.ErrCode + ")";
                    }
                    else if(response.ErrCode=="8192" || (!String.IsNullOrEmpty(response.ErrMsg)
                        && response.ErrMsg.IndexOf("SocketTimeout", StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        uploadMessage.ErrorMessage = "请重新上传。失败原因：" + response.ErrMsg + "(" + response.ErrCode + ")";
                    }
                    else
                    {
                        uploadMessage.ErrorMessage = response.ErrMsg + "(" + response.ErrCode + ")";
                    }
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
