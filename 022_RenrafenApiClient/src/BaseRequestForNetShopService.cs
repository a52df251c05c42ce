/*
 * Base class for NetShop requests: it joins DomainName and RequestPath into a URL, adds each of
 * the subclass's properties tagged with RequestStringFieldAttribute to a ClientAPI instance as a
 * named parameter, invokes the URL and returns the response body. Subclasses fix RequestPath in
 * their constructors and declare the tagged properties, and callers fill those properties before
 * calling GetResponse.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Renrafen.ApiClient
{
    public class BaseRequestForNetShopService
    {
        /// <summary>
        /// 店态域名
        /// </summary>
        public string DomainName { get; set; }

        public string RequestPath { get; set; }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="domainName">店态域名</param>
        public BaseRequestForNetShopService(String domainName)
        {
            this.DomainName = domainName;
        }

        /// <summary>
        /// 获得请求接口的完整请求地址(域名+请求路径)
        /// </summary>
        protected virtual String GetRequestUrl()
        {
            if (String.IsNullOrEmpty(DomainName))
            {
                throw new ArgumentNullException("DomainName", "域名不能为空");
            }
            if (!String.IsNullOrEmpty(RequestPath))
            {
                // Exactly one slash joins the parts whatever the inputs hold, e.g. "host/" and
                // "/API/x.ashx" give "host/API/x.ashx"; with no path the domain alone is the URL.
                return DomainName.TrimEnd('/') + "/" + RequestPath.TrimStart('/');
            }

            return this.DomainName;
        }

        public String GetResponse()
        {
           

            ClientAPI api = new ClientAPI();
            Dictionary<String, String> stringParam = new Dictionary<string, string>();
            String url = GetRequestUrl();

            // 获取本对象的属性, 然后加到api参数列表中
            PropertyInfo[] properties = this.GetType().GetProperties();
            RequestStringFieldAttribute[] attr;
            foreach (PropertyInfo property in properties)
            {
                // GetType() returns the runtime subclass, so its public tagged properties are
                // found; only the first matching attribute's FieldName becomes the parameter key.
                attr = property.GetCustomAttributes(typeof(RequestStringFieldAttribute), true) as RequestStringFieldAttribute[];
                if (attr != null && attr.Length > 0)
                {
                    // The raw value is passed even when the property was never set, in which case
                    // it is null.
                    api.AddStringParm(attr[0].FieldName, property.GetValue(this, null));
                }
            }

            ResponseResult result = api.Invoke(GetRequestUrl());

            return result.Body;
        }


    }
}
