/*
 * Sends an image URL to a configured transfer service and returns the response body, or "" when
 * there is no body. The static constructor reads the domain once from configuration. The setter
 * trims trailing slashes so that Domain + "/Add/" has a single slash. The getter throws when no
 * domain is set, so a missing setting surfaces at the first EnTransfer call.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.TransferImgUrl
{
    public class TransferUrl
    {
        public static string Domain
        {
            get
            {
                if (string.IsNullOrEmpty(_domain))
                {
                    throw new Exception("用户服务的域名未赋值");
                }
                return _domain;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _domain = value.TrimEnd('/');
                }
                else
                {
                    _domain = string.Empty;
                }
            }
        }

        static TransferUrl()
        {
            Domain = AppConfig.GetConfig("AppConfig", "Domain", "imgUrlTransfer");
        }

        /// <summary>
        /// Static field initializers run before the static constructor body, so this null does not
        /// overwrite the configured domain.
        /// </summary>
        private static string _domain = null;

        /// <summary>
        /// 上传Url至于域名服务器
        /// </summary>
        /// <returns></returns>
        public static string EnTransfer(string imgUrl)
        {
            ClientAPI client = new ClientAPI();
            client.AddStringParm("imgurl", imgUrl);
            var resp = client.Invoke(Domain + "/Add/", Encoding.Default, HttpRquestMethodEnum.POST);

            if (resp != null && !string.IsNullOrEmpty(resp.Body))
            {
                return resp.Body;
            }
            else
            {
                return "";
            }
        }

    }
}
