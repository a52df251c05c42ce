// Stand-in for the maker's own server (sop/userservice/upgrade/... of 022 Renrafen.ApiClient):
// the start of the console program and the dispatch of requests to one handler per service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace VendorServer
{
    /// <summary>
    /// VendorServer.exe &lt;port&gt; [dataFolder]: listens on http://127.0.0.1:&lt;port&gt;/ and hands
    /// each request to the first handler of its first path segment that handles the rest of the
    /// path (/upgrade/... to UpgradeHandler). The data folder (default: ./data) holds the accounts
    /// (users.json, sessions.json) and one sub-folder per service.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: VendorServer.exe <port> [dataFolder]");
                return 2;
            }
            string dataFolder = Path.GetFullPath(args.Length > 1 ? args[1] : "data");

            Accounts accounts = new Accounts(dataFolder);
            List<ServiceHandler> handlers = new List<ServiceHandler>();
            handlers.Add(new ToolCatalogHandler(Path.Combine(dataFolder, "toolcatalog"), accounts));
            handlers.Add(new UpgradeHandler(Path.Combine(dataFolder, "upgrade")));
            handlers.Add(new SopHandler(
                new LoginHandler(accounts),
                new SortMappingHandler(Path.Combine(dataFolder, "sortmapping")),
                new ErrorInfoHandler(Path.Combine(dataFolder, "errorinfo"), accounts),
                new BaseDataHandler(Path.Combine(dataFolder, "basedata"), accounts)));
            handlers.Add(new OnlineHandler(Path.Combine(dataFolder, "userlog"), accounts));
            handlers.Add(new MessageHandler(Path.Combine(dataFolder, "messages"), accounts));
            handlers.Add(new PayHandler(Path.Combine(dataFolder, "pay"), accounts));
            handlers.Add(new UserShopHandler(Path.Combine(dataFolder, "usershop"), accounts));
            handlers.Add(new NetShopHandler(Path.Combine(dataFolder, "netshop"), accounts));
            handlers.Add(new CloudSnatchHandler(Path.Combine(dataFolder, "cloudsnatch"), accounts));
            handlers.Add(new TopPicMoveHandler(Path.Combine(dataFolder, "toppicmove")));

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("VendorServer on http://127.0.0.1:" + port + "/, data " + dataFolder);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { Dispatch(handlers, context); });
            }
        }

        private static void Dispatch(List<ServiceHandler> handlers, HttpListenerContext context)
        {
            try
            {
                // "/upgrade/api/GetUpgradeInfo.ashx" -> service "upgrade", path "api/GetUpgradeInfo.ashx"
                string fullPath = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
                int slash = fullPath.IndexOf('/');
                string service = slash < 0 ? fullPath : fullPath.Substring(0, slash);
                string path = slash < 0 ? string.Empty : fullPath.Substring(slash + 1);
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath);

                ServiceHandler handler = handlers.Find(h => string.Equals(h.Service, service, StringComparison.OrdinalIgnoreCase) && h.Handles(path));
                if (handler == null)
                {
                    ServiceHandler.WriteStatus(context, 404);
                    return;
                }
                handler.Handle(context, path);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try
                {
                    ServiceHandler.WriteStatus(context, 500);
                }
                catch (Exception)
                {
                    // the client has gone
                }
            }
        }
    }
}
