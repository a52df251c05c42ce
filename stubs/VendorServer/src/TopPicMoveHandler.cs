// Stand-in for the maker's own server: the picture-move records of its TopPicMove service
// (Handlers/*PicUploadInfoHandler.ashx), kept in data/toppicmove.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// SavePicUploadInfoHandler / SaveAliPicUploadInfoHandler keep the posted move (OldDesc,
    /// Session, PicCategoryId, IsMoveweiboPicStr, AutoClearFailPic, Domain) in records.json
    /// under a new Id ("Platform" taobao or ali) and answer it as picUploadId;
    /// GetPicUploadInfoHandler / GetAliPicUploadInfoHandler (picUploadId) answer errorCode 0 for
    /// a kept move of that platform, an error for any other id.
    /// </summary>
    public class TopPicMoveHandler : PostHandler
    {
        private readonly string _folder;

        public TopPicMoveHandler(string folder)
            : base("toppicmove", "Handlers/", null)
        {
            this._folder = folder;
        }

        protected override JObject Answer(string name, Dictionary<string, string> fields)
        {
            switch (name)
            {
                case "SavePicUploadInfoHandler.ashx":
                    return this.Save("taobao", fields);
                case "SaveAliPicUploadInfoHandler.ashx":
                    return this.Save("ali", fields);
                case "GetPicUploadInfoHandler.ashx":
                    return this.Get("taobao", Field(fields, "picUploadId"));
                case "GetAliPicUploadInfoHandler.ashx":
                    return this.Get("ali", Field(fields, "picUploadId"));
                default:
                    return null;
            }
        }

        private JObject Save(string platform, Dictionary<string, string> fields)
        {
            if (Field(fields, "OldDesc").Length == 0)
            {
                return PostError("40", "没有要搬家的描述");
            }
            JObject record = new JObject();
            record["Platform"] = platform;
            foreach (string key in new string[] { "OldDesc", "Session", "PicCategoryId", "IsMoveweiboPicStr", "AutoClearFailPic", "Domain" })
            {
                record[key] = Field(fields, key);
            }
            record["Time"] = Now();
            lock (DataFile.Lock)
            {
                JArray records = DataFile.LoadArray(this._folder, "records.json");
                record["Id"] = DataFile.NextId(records);
                records.Add(record);
                DataFile.Save(this._folder, "records.json", records);
            }
            JObject reply = PostOk();
            reply["picUploadId"] = record["Id"];
            return reply;
        }

        private JObject Get(string platform, string picUploadId)
        {
            lock (DataFile.Lock)
            {
                foreach (JObject record in DataFile.LoadArray(this._folder, "records.json"))
                {
                    if (((int)record["Id"]).ToString() == picUploadId && (string)record["Platform"] == platform)
                    {
                        return PostOk();
                    }
                }
            }
            return PostError("1", "没有该图片搬家记录");
        }
    }
}
