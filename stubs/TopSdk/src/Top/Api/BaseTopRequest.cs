// Stand-in for the Taobao TOP SDK: shared parameter handling of the request classes.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json.Serialization;
using Top.Api.Util;

namespace Top.Api
{
    /// <summary>
    /// Builds a request's parameters from its public properties: each property that is set becomes
    /// a parameter named in the API's snake case (NumIid → num_iid); FileItem properties become
    /// file parameters.
    /// </summary>
    public abstract class BaseTopRequest<T> : ITopUploadRequest<T> where T : TopResponse
    {
        internal static readonly NamingStrategy ParamNaming = new SnakeCaseNamingStrategy();

        public abstract string GetApiName();

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.PropertyType != typeof(FileItem))
                {
                    parameters.Add(ParamNaming.GetPropertyName(property.Name, false), property.GetValue(this, null));
                }
            }
            return parameters;
        }

        public IDictionary<string, FileItem> GetFileParameters()
        {
            IDictionary<string, FileItem> files = new Dictionary<string, FileItem>();
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                FileItem file = property.PropertyType == typeof(FileItem) ? (FileItem)property.GetValue(this, null) : null;
                if (file != null)
                {
                    files.Add(ParamNaming.GetPropertyName(property.Name, false), file);
                }
            }
            return files;
        }
    }
}
