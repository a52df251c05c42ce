/*
 * Sends HTTP requests with WebRequest and returns the response body as a string. Only Get is
 * public, and it goes through the URL-only helper. When the server answers with an error status,
 * that helper reads the body carried by the WebException, so the caller gets the server's text
 * instead of an exception. The other two helpers write a body first: parameters are encoded as
 * UTF-8 and the file part as ISO-8859-1, which maps each char to one byte so raw image bytes held
 * in a string pass through unchanged.
 */
using System;
using System.Net;
using System.IO;
using System.Text;

namespace ObdeBex
{
    public class HttpBase
    {
        /// <summary>
        /// 默认的编码格式ISO-8859-1解析图片，图片的流文件不能UTF-8
        /// </summary>
        private static Encoding encoder = Encoding.GetEncoding("iso-8859-1");

        /// <summary>
        /// Nothing here writes boundary lines, so any multipart framing must already be inside
        /// queryParams and files.
        /// </summary>
        private static string http(WebReqestMethod method, string url, string queryParams,
            bool multipart, string boundary, string files)
        {
            WebRequest webRequest = HttpWebRequest.Create(url);
            webRequest.Method = method.ToString();
            // Only POST gets a body; for any other method the parameters and files are skipped and
            // the request goes straight to reading the response.
            if (method.Equals(WebReqestMethod.POST))
            {
                // The declared length must equal the bytes written, so it sums the UTF-8 count of
                // the parameters and the ISO-8859-1 count of the file string; for example, 10
                // ASCII parameter chars plus a 2000-char file string give 2010.
                webRequest.ContentLength = Encoding.UTF8.GetByteCount(queryParams)
                    + encoder.GetByteCount(files);
                if (multipart)
                {
                    // The boundary in this header must match the separators already present in the
                    // body.
                    webRequest.ContentType = string.Format("multipart/form-data; boundary={0}", boundary);
                }
                else
                {
                    webRequest.ContentType = "application/x-www-form-urlencoded";
                }
                try
                {
                    Stream requestStream = webRequest.GetRequestStream();
                    // Each part is written with the same encoder that was used to count its
                    // length, which keeps the stream consistent with ContentLength.
                    requestStream.Write(Encoding.UTF8.GetBytes(queryParams), 0, Encoding.UTF8.GetByteCount(queryParams));
                    //文件流
                    requestStream.Write(encoder.GetBytes(files), 0, encoder.GetByteCount(files));
                    requestStream.Close();
                }
                catch (WebException ex)
                {
                }
            }
            try
            {
                // A non-success status makes GetResponse throw a WebException, and the catch reads
                // the error body from ex.Response as ordinary text.
                WebResponse webResponse = webRequest.GetResponse();
                Stream responseStram = webResponse.GetResponseStream();
                StreamReader streamReader = new StreamReader(responseStram);
                return streamReader.ReadToEnd();
            }
            catch (WebException ex)
            {
                WebResponse webResponse = ex.Response;
                Stream responseStram = webResponse.GetResponseStream();
                StreamReader streamReader = new StreamReader(responseStram);
                return streamReader.ReadToEnd();
            }
        }

        /// <summary>
        /// Writes a UTF-8 form body for whatever method is passed, with no multipart option.
        /// </summary>
        private static string http(WebReqestMethod method, string url, string queryParams)
        {
            WebRequest webRequest = HttpWebRequest.Create(url);
            webRequest.Method = method.ToString();
            webRequest.ContentLength = Encoding.UTF8.GetByteCount(queryParams);
            webRequest.ContentType = "application/x-www-form-urlencoded";
            try
            {
                Stream requestStream = webRequest.GetRequestStream();
                requestStream.Write(Encoding.UTF8.GetBytes(queryParams), 0, Encoding.UTF8.GetByteCount(queryParams));
                requestStream.Close();
            }
            catch (WebException ex)
            {
            }
            try
            {        
                WebResponse webResponse = webRequest.GetResponse();
                Stream responseStram = webResponse.GetResponseStream();
                StreamReader streamReader = new StreamReader(responseStram);
                return streamReader.ReadToEnd();
            }
            catch (WebException ex)
            {
                WebResponse webResponse = ex.Response;
                Stream responseStram = webResponse.GetResponseStream();
                StreamReader streamReader = new StreamReader(responseStram);
                return streamReader.ReadToEnd();
            }
        }

        /// <summary>
        /// Bodiless variant behind Get; it disposes the response, the stream and the reader through
        /// using blocks.
        /// </summary>
        private static string http(WebReqestMethod method, string url)
        {
            WebRequest webRequest = HttpWebRequest.Create(url);
            webRequest.Method = method.ToString();
            try
            {
                using (WebResponse webResponse = webRequest.GetResponse())
                using (Stream responseStram = webResponse.GetResponseStream())
                using (StreamReader streamReader = new StreamReader(responseStram))
                {
                    return streamReader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                WebResponse webResponse = ex.Response;
                // Failures such as connection errors carry no response, so the original exception
                // is rethrown with its stack intact.
                if (webResponse == null)
                {
                    throw;
                }
                using (webResponse)
                using (Stream responseStram = webResponse.GetResponseStream())
                using (StreamReader streamReader = new StreamReader(responseStram))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// HTTP GET
        /// </summary>
        /// <param name="url">请求的url地址</param>
        /// <returns>HTTP响应</returns>
        public static string Get(string url)
        {
            // Returns the body for both success and HTTP error statuses, so callers must inspect
            // the text to tell them apart; only failures with no response throw.
            return http(WebReqestMethod.GET, url);
        }
    }
}
