// Stand-in for the maker's own server: its cloud snatch service (CloudSnatchService.asmx and the
// plain posts API/*.ashx), which keeps the gather tasks that sellers submit and hands their items to
// the toolboxes that do the gathering, in data/cloudsnatch.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// tasks.json: [{"TaskId", "UserName", "SysId", "SnatchType", "ShopNick", "IsTmall",
    /// "Cancelled", "CreateTime", "Items": [{"ItemId", "OnlineKey", "InitialStatus", "ShopId", "State" (0
    /// waiting, 1 handed out, 2 done), "Taker", "Succeeded", "SnatchResult", "ResultTime"}]}].
    /// SnatchTaskAccept(New) keeps a task with one item per key and answers its TaskId;
    /// WaitSnatchItemGet(New) hands out the next waiting item of any task (ErrorCode 1006 when
    /// there is none) and NeedStartCloudSnatch tells a known account to take part; SnatchItemUpload keeps
    /// an item's result (a failure with needRetry puts it back to waiting): a shop's pages
    /// "totalPage-shopId" become one waiting item a page ("key-pageNo"), and their list is the shop
    /// item's result; a gathered result comes back as Base64 (the upload's "s678x", "p675x" and
    /// "e789x" stand for '+', '/' and '='); SnatchTaskDownload
    /// answers the results of the caller's task kept at or after lastDownloadTime and whether all
    /// its items are done; CancelSnatchTask stops handing out its items. Replies are the JSON of
    /// 144's CloudSnatch responses (ErrorCode 0 is success).
    /// </summary>
    public class CloudSnatchHandler : SoapServiceHandler
    {
        private readonly string _folder;

        private readonly Accounts _accounts;

        public CloudSnatchHandler(string folder, Accounts accounts)
        {
            this._folder = folder;
            this._accounts = accounts;
        }

        public override string Service
        {
            get { return "cloudservice"; }
        }

        protected override string Answer(string method, Dictionary<string, string> fields)
        {
            string userName = Field(fields, "userName");
            if (method != "NeedStartCloudSnatch" && !string.Equals(this._accounts.UserOf(Field(fields, "sequence")), userName, StringComparison.OrdinalIgnoreCase))
            {
                return Reply(Error(20, "未登录或登录已失效"));
            }
            lock (DataFile.Lock)
            {
                JArray tasks = DataFile.LoadArray(this._folder, "tasks.json");
                JObject reply;
                switch (method)
                {
                    case "SnatchTaskAccept":
                    case "SnatchTaskAcceptNew":
                        reply = Accept(tasks, userName, fields);
                        break;
                    case "NeedStartCloudSnatch":
                        reply = Error(0, string.Empty);
                        reply["NeedStart"] = this._accounts.Find(userName) != null;
                        return Reply(reply);
                    case "WaitSnatchItemGet":
                    case "WaitSnatchItemGetNew":
                        reply = HandOut(tasks, userName);
                        break;
                    case "SnatchItemUpload":
                        reply = Upload(tasks, fields);
                        break;
                    case "SnatchTaskDownload":
                        return Reply(Download(FindTask(tasks, Field(fields, "taskId"), userName), DataFile.ToTime(Field(fields, "lastDownloadTime"))));
                    case "CancelSnatchTask":
                        JObject task = FindTask(tasks, Field(fields, "taskId"), userName);
                        if (task == null)
                        {
                            return Reply(Error(1, "任务不存在"));
                        }
                        task["Cancelled"] = true;
                        reply = Error(0, string.Empty);
                        break;
                    default:
                        return null;
                }
                DataFile.Save(this._folder, "tasks.json", tasks);
                return Reply(reply);
            }
        }

        private static JObject Accept(JArray tasks, string userName, Dictionary<string, string> fields)
        {
            int snatchType;
            int.TryParse(Field(fields, "snatchType"), out snatchType);
            int sysId;
            int.TryParse(Field(fields, "sysId"), out sysId);
            JArray items = new JArray();
            int nextItemId = NextItemId(tasks);
            foreach (string key in Field(fields, "itemOnlineKeys").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                JObject item = new JObject();
                item["ItemId"] = nextItemId++;
                item["OnlineKey"] = key.Trim();
                // A shop task's own items (snatchType 1) come back as the list of the shop's items.
                item["InitialStatus"] = snatchType == 1 ? 0 : 1;
                item["State"] = 0;
                items.Add(item);
            }
            if (items.Count == 0)
            {
                return Error(1, "没有要抓取的商品");
            }
            JObject task = new JObject();
            task["TaskId"] = DataFile.NextId(tasks, "TaskId");
            task["UserName"] = userName;
            task["SysId"] = sysId;
            task["SnatchType"] = snatchType;
            task["ShopNick"] = Field(fields, "shopNick");
            task["IsTmall"] = Field(fields, "isTmall") == "1" || Field(fields, "isTmall") == "true" ? 1 : 0;
            task["Cancelled"] = false;
            task["CreateTime"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            task["Items"] = items;
            tasks.Add(task);
            JObject reply = Error(0, string.Empty);
            reply["TaskId"] = task["TaskId"];
            return reply;
        }

        private static JObject HandOut(JArray tasks, string userName)
        {
            JObject item = NextWaiting(tasks);
            if (item == null)
            {
                return Error(1006, "没有待抓取的商品");
            }
            JObject task = (JObject)item.Parent.Parent.Parent;
            item["State"] = 1;
            item["Taker"] = userName;
            JObject reply = Error(0, string.Empty);
            reply["TaskId"] = task["TaskId"];
            reply["ItemId"] = item["ItemId"];
            reply["SysID"] = task["SysId"];
            reply["ItemOnlineKey"] = item["OnlineKey"];
            reply["SnatchType"] = task["SnatchType"];
            reply["ShopNick"] = task["ShopNick"];
            reply["ShopId"] = (string)item["ShopId"] ?? string.Empty;
            reply["IsTmall"] = task["IsTmall"];
            reply["InitialStatus"] = item["InitialStatus"];
            return reply;
        }

        private static JObject Upload(JArray tasks, Dictionary<string, string> fields)
        {
            JObject item = null;
            JObject itemTask = null;
            foreach (JObject task in tasks)
            {
                if ((string)task["TaskId"] == Field(fields, "taskId"))
                {
                    foreach (JObject one in task["Items"])
                    {
                        if ((string)one["ItemId"] == Field(fields, "itemId"))
                        {
                            item = one;
                            itemTask = task;
                        }
                    }
                }
            }
            if (item == null)
            {
                return Error(1, "商品不存在");
            }
            bool succeeded = string.Equals(Field(fields, "isSuc"), "true", StringComparison.OrdinalIgnoreCase);
            if (!succeeded && string.Equals(Field(fields, "needRetry"), "true", StringComparison.OrdinalIgnoreCase))
            {
                item["State"] = 0;
                item["Taker"] = null;
                return Error(0, string.Empty);
            }
            item["State"] = 2;
            item["Succeeded"] = succeeded;
            item["SnatchResult"] = succeeded ? Field(fields, "resultContent").Replace("s678x", "+").Replace("p675x", "/").Replace("e789x", "=") : string.Empty;
            item["ResultTime"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            if (succeeded && (int)itemTask["SnatchType"] == 1 && (int)item["InitialStatus"] == 0)
            {
                item["SnatchResult"] = AddShopPages(tasks, itemTask, item, Field(fields, "resultContent"));
            }
            return Error(0, string.Empty);
        }

        /// <summary>
        /// The shop item's pages ("totalPage-shopId") as waiting items of its task; answers their list in the form of
        /// the toolbox's Snatch_item rows, which the task's download adds to the seller's task.
        /// </summary>
        private static string AddShopPages(JArray tasks, JObject task, JObject shopItem, string result)
        {
            int separator = result.IndexOf('-');
            int totalPage;
            int.TryParse(separator > 0 ? result.Substring(0, separator) : result, out totalPage);
            string shopId = separator > 0 ? result.Substring(separator + 1) : string.Empty;
            int nextItemId = NextItemId(tasks);
            JArray pages = new JArray();
            for (int pageNo = 1; pageNo <= totalPage; pageNo++)
            {
                JObject page = new JObject();
                page["ItemId"] = nextItemId++;
                page["OnlineKey"] = shopItem["OnlineKey"] + "-" + pageNo;
                page["InitialStatus"] = 1;
                page["ShopId"] = shopId;
                page["State"] = 0;
                ((JArray)task["Items"]).Add(page);
                JObject row = new JObject();
                row["Itemonlinekey"] = page["OnlineKey"];
                row["Sysid"] = task["SysId"];
                row["Username"] = task["UserName"];
                row["SnatchType"] = task["SnatchType"];
                row["ShopNick"] = task["ShopNick"];
                row["IsTmall"] = task["IsTmall"];
                row["InitialStatus"] = 1;
                row["TotalPage"] = totalPage;
                row["ShopId"] = shopId;
                pages.Add(row);
            }
            return pages.ToString(Formatting.None);
        }

        private static int NextItemId(JArray tasks)
        {
            int nextItemId = 1;
            foreach (JObject one in tasks)
            {
                foreach (JObject item in one["Items"])
                {
                    nextItemId = Math.Max(nextItemId, (int)item["ItemId"] + 1);
                }
            }
            return nextItemId;
        }

        private static JObject Download(JObject task, DateTime lastDownloadTime)
        {
            if (task == null)
            {
                return Error(1, "任务不存在");
            }
            if ((bool)task["Cancelled"])
            {
                return Error(2, "任务已取消");
            }
            bool finished = true;
            JArray list = new JArray();
            foreach (JObject item in task["Items"])
            {
                finished = finished && (int)item["State"] == 2;
                if ((int)item["State"] == 2 && DataFile.ToTime((string)item["ResultTime"]) >= lastDownloadTime)
                {
                    JObject one = new JObject();
                    one["ItemId"] = item["ItemId"];
                    one["TaskId"] = task["TaskId"];
                    one["OnlineKey"] = item["OnlineKey"];
                    one["SnatchResult"] = item["SnatchResult"];
                    one["InitialStatus"] = item["InitialStatus"];
                    one["SnatchType"] = task["SnatchType"];
                    list.Add(one);
                }
            }
            JObject reply = Error(0, string.Empty);
            reply["TaskFinish"] = finished;
            reply["CurDownloadTime"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            reply["ItemList"] = list;
            return reply;
        }

        private static JObject NextWaiting(JArray tasks)
        {
            foreach (JObject task in tasks)
            {
                if ((bool)task["Cancelled"])
                {
                    continue;
                }
                foreach (JObject item in task["Items"])
                {
                    if ((int)item["State"] == 0)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The user's task of that id, or null.
        /// </summary>
        private static JObject FindTask(JArray tasks, string taskId, string userName)
        {
            foreach (JObject task in tasks)
            {
                if ((string)task["TaskId"] == taskId && string.Equals((string)task["UserName"], userName, StringComparison.OrdinalIgnoreCase))
                {
                    return task;
                }
            }
            return null;
        }

        private static JObject Error(int errorCode, string errorMessage)
        {
            JObject reply = new JObject();
            reply["ErrorCode"] = errorCode;
            reply["ErrorMessage"] = errorMessage;
            return reply;
        }

        private static string Reply(JObject reply)
        {
            return reply.ToString(Formatting.None);
        }
    }
}
