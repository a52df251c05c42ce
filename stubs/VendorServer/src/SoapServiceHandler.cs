// Stand-in for the maker's own server: what its SOAP services share (service.asmx,
// UserServices.asmx, CloudSnatchService.asmx): each method is also reached as the plain post
// .../<Method>.ashx that 022 sends when the SOAP call fails.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace VendorServer
{
    /// <summary>
    /// A SOAP call to &lt;Service&gt;/*.asmx is answered with &lt;Method&gt;Result = the text of
    /// Answer; a post to &lt;Service&gt;/.../&lt;Method&gt;.ashx with that text itself. A method
    /// Answer does not know gets a SOAP fault, or 404 for a post.
    /// </summary>
    public abstract class SoapServiceHandler : ServiceHandler
    {
        public override void Handle(HttpListenerContext context, string path)
        {
            bool soap = path.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase);
            string method;
            Dictionary<string, string> fields;
            if (soap)
            {
                fields = ReadSoap(context.Request, out method);
            }
            else
            {
                method = Path.GetFileNameWithoutExtension(path);
                fields = ReadFields(context.Request);
            }
            string result = this.Answer(method, fields);
            if (result == null && soap)
            {
                WriteSoapFault(context, "Unknown method " + method);
            }
            else if (result == null)
            {
                WriteStatus(context, 404);
            }
            else if (soap)
            {
                WriteSoap(context, method, result);
            }
            else
            {
                WriteText(context, result, "text/plain; charset=utf-8");
            }
        }

        /// <summary>
        /// The text result of one method; null: no such method.
        /// </summary>
        protected abstract string Answer(string method, Dictionary<string, string> fields);

        protected static string Field(Dictionary<string, string> fields, string key)
        {
            string value;
            return fields.TryGetValue(key, out value) && value != null ? value.Trim() : string.Empty;
        }
    }
}
