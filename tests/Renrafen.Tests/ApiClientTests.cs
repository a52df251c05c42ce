/*
 * Checks how Renrafen.ApiClient builds requests and reads answers by pointing each client at a
 * local OneShotServer. The server captures the path, raw body and multipart fields of the single
 * request it gets, then replies with a fixed body. The sop-style tests expect every posted field
 * and the whole answer to be Base64; the gzip case is also compressed. The UserService tests post
 * plain fields and read plain JSON, and the SOAP test checks the envelope text and the unescaped
 * result. UserService.Domain and NetShopService.Domain are static, so each test that uses them
 * points them at its own server first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Renrafen.ApiClient.NetShop;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Request.SortMapping;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// Request building and response parsing of Renrafen.ApiClient (022), through its own request
    /// classes, against a one-shot HTTP answerer on 127.0.0.1 (no outside network).
    /// </summary>
    public class ApiClientTests
    {
        /// <summary>
        /// Answers one request with the given body and keeps the form fields that ClientAPI posted.
        /// </summary>
        private sealed class OneShotServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly Thread _thread;
            public string Url { get; private set; }
            public string Path { get; private set; }
            public Dictionary<string, string> Fields { get; private set; }
            public string Body { get; private set; }

            public OneShotServer(string responseBody)
            {
                // Binding port 0 lets the system pick a free loopback port, which is then released
                // for HttpListener; the prefix ends in a slash because HttpListener accepts no
                // prefix without one.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                _listener.Prefixes.Add(Url);
                _listener.Start();
                _thread = new Thread(() =>
                {
                    // GetContext blocks until the first request arrives and is called only once,
                    // so each server answers exactly one request; a second call from the client
                    // gets no reply.
                    HttpListenerContext ctx = _listener.GetContext();
                    Path = ctx.Request.Url.AbsolutePath;
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    Body = body;
                    Fields = new Dictionary<string, string>();
                    // A field is captured only when its part carries exactly this Content-Type
                    // header and is followed by a boundary starting with '&'. Without Singleline,
                    // '.' stops at a line break, so a value spanning lines is not captured. A
                    // field that is not captured is missing from Fields, and looking it up in a
                    // test throws KeyNotFoundException.
                    foreach (Match m in Regex.Matches(body, "name=\"([^\"]+)\"\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n(.*?)\r\n--&"))
                    {
                        Fields[m.Groups[1].Value] = m.Groups[2].Value;
                    }
                    // Path, Body and Fields are all set before the answer is written, so they are
                    // filled in once the client call has returned.
                    byte[] answer = Encoding.UTF8.GetBytes(responseBody);
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.ContentLength64 = answer.Length;
                    ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                    ctx.Response.Close();
                });
                // As a background thread it does not keep the test process alive if no request
                // ever comes.
                _thread.IsBackground = true;
                _thread.Start();
            }

            public void Dispose()
            {
                // Waits at most five seconds for the answer to be sent before the listener is
                // closed.
                _thread.Join(5000);
                _listener.Close();
            }
        }

        /// <summary>
        /// B64 and FromB64 mirror the UTF-8 Base64 wrapping that the sop requests put on every
        /// field and expect on the answer.
        /// </summary>
        private static string B64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        private static string FromB64(string text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }

        [Fact]
        public void SopLogin_SendsBase64FieldsAndOp_AndParsesJsonBody()
        {
            // The whole JSON answer is Base64 here, as the sop reply format expects; UserLevel 3
            // must come back as the int 3.
            string body = B64("{\"ErrorCode\":0,\"IsError\":false,\"UserName\":\"alice\",\"Sequence\":\"SEQ-1\",\"UserLevel\":3}");
            using (OneShotServer server = new OneShotServer(body))
            {
                LoginRequest request = new LoginRequest(server.Url);
                request.UserName = "alice";
                request.Password = "p@ss";

                var response = request.GetResponse();

                Assert.Equal("/api", server.Path);
                Assert.Equal("Renrafen.Sop.Login.Login", FromB64(server.Fields["Op"]));
                Assert.Equal("alice", FromB64(server.Fields["UserName"]));
                Assert.Equal("p@ss", FromB64(server.Fields["Password"]));
                Assert.Equal("json", FromB64(server.Fields["Format"]));
                Assert.True(response.IsOk);
                Assert.Equal("SEQ-1", response.Sequence);
                Assert.Equal(3, response.UserLevel);
            }
        }

        [Fact]
        public void SopGZipBody_IsUnzippedAndParsedIntoList()
        {
            // The GZipStream is disposed before ToArray so its footer is written; ToArray still
            // works on the MemoryStream after the gzip stream has closed it.
            MemoryStream zipped = new MemoryStream();
            using (GZipStream gz = new GZipStream(zipped, CompressionMode.Compress))
            {
                byte[] json = Encoding.UTF8.GetBytes("{\"ErrorCode\":0,\"LastUpdateTime\":\"2024-05-01 10:00:00\",\"UserSortRelList\":[{\"Id\":7,\"Sortid1\":11,\"Sortid2\":22,\"Del\":1}]}");
                gz.Write(json, 0, json.Length);
            }
            // The answer is gzip first and then Base64, so the client must undo the Base64 before
            // unzipping.
            using (OneShotServer server = new OneShotServer(Convert.ToBase64String(zipped.ToArray())))
            {
                UserSortRelGetListRequest request = new UserSortRelGetListRequest(server.Url);
                request.IsGZip = true;
                request.Sequence = "SEQ-1";

                var response = request.GetResponse();

                // IsGZip goes out as the text true, Base64-wrapped like every other sop field.
                Assert.Equal("true", FromB64(server.Fields["GZip"]));
                Assert.False(response.IsError);
                Assert.Equal("2024-05-01 10:00:00", response.LastUpdateTime);
                Assert.Single(response.UserSortRelList);
                Assert.Equal(22, response.UserSortRelList[0].Sortid2);
                Assert.Equal(1, response.UserSortRelList[0].Del);
            }
        }

        [Fact]
        public void PostErrorBody_GivesIsErrorWithItsMessage()
        {
            // The answer is plain JSON, not Base64, with lower-case keys; a non-zero errorCode of
            // "3" must give IsError and pass errorMessage through unchanged.
            using (OneShotServer server = new OneShotServer("{\"errorCode\":\"3\",\"errorMessage\":\"登录已过期\"}"))
            {
                // Domain is static, so it is pointed at this test's server right before the call.
                UserService.Domain = server.Url;

                GetUserMsgsResponse response = UserService.GetUserMsgs("SEQ-1", new DateTime(2024, 5, 1, 8, 30, 0));

                Assert.Equal("/api/Msg/GetUserMsgsNew.ashx", server.Path);
                // The start time goes out as plain text in yyyy-MM-dd HH:mm:ss form, unlike the
                // Base64 sop fields.
                Assert.Equal("2024-05-01 08:30:00", server.Fields["startTime"]);
                Assert.True(response.IsError);
                Assert.Equal("登录已过期", response.ErrorMessage);
            }
        }

        [Fact]
        public void UserServiceCheck_SignsRequest_AndVerifiesAnswer()
        {
            // The answer's verifyCode is the MD5Crypt hash of the sequence followed by the
            // answer's values in the order shown, ending with an empty piece. VerifyCodeIsRight
            // holds only if the client rebuilds exactly the same text.
            string verify = MD5Crypt.Encrypt("SEQ-1" + "0" + "1" + "TOOLA" + "Tool A" + "100" + "2030-01-01" + "");
            string body = "{\"errorCode\":\"0\",\"isSuperService\":\"1\",\"serviceCode\":\"TOOLA\",\"serviceName\":\"Tool A\",\"limits\":\"100\",\"expiryDate\":\"2030-01-01\",\"verifyCode\":\"" + verify + "\"}";
            using (OneShotServer server = new OneShotServer(body))
            {
                UserService.Domain = server.Url;

                // The service code " toola " must go out trimmed and upper-cased as TOOLA.
                GetUserServiceResponse response = UserService.GetUserServiceNoMac("SEQ-1", " toola ", "", true);

                Assert.Equal("TOOLA", server.Fields["serviceCode"]);
                // The sign is the hash of the sequence, the cleaned service code, the empty third
                // argument and "1" for true, joined in that order.
                Assert.Equal(MD5Crypt.Encrypt("SEQ-1" + "TOOLA" + "" + "1"), server.Fields["sign"]);
                Assert.True(response.VerifyCodeIsRight);
                Assert.Equal("Tool A", response.ServiceName);
            }
        }

        [Fact]
        public void NetShopSoap_PostsEnvelopeToServiceAsmx_AndReturnsResultText()
        {
            // The result inside the SOAP answer is XML-escaped, so the client must return it
            // unescaped as <NewDataSet />.
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<DownloadBasicDataResponse xmlns=\"http://www.quarovo.com/\"><DownloadBasicDataResult>&lt;NewDataSet /&gt;</DownloadBasicDataResult></DownloadBasicDataResponse></soap:Body></soap:Envelope>";
            using (OneShotServer server = new OneShotServer(envelope))
            {
                NetShopService.Domain = server.Url;

                string result = NetShopService.DownloadBaseData("SEQ-1", "Sys_sysInfo");

                Assert.Equal("/service.asmx", server.Path);
                // The request envelope names the DownloadBasicData operation, with the sequence
                // and the table name as its child elements.
                Assert.Contains("<DownloadBasicData xmlns=\"http://www.quarovo.com/\"><sequence>SEQ-1</sequence><tableName>Sys_sysInfo</tableName></DownloadBasicData>", server.Body);
                Assert.Equal("<NewDataSet />", result);
            }
        }
    }
}
