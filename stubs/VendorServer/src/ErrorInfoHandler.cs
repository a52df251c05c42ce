// Stand-in for the maker's own server: the error reports of its Sop service
// (Renrafen.Sop.ErrorInfo.Add) that the toolbox sends when something fails.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// ErrorInfo.Add (Sequence, ErrorInfo, ErrorTime): the report is kept in errors.json
    /// (UserName when the sequence is a login, Sequence, ErrorTime, ErrorInfo, ReceiveTime).
    /// </summary>
    public class ErrorInfoHandler : SopArea
    {
        private readonly string _folder;

        private readonly Accounts _accounts;

        public ErrorInfoHandler(string folder, Accounts accounts)
        {
            this._folder = folder;
            this._accounts = accounts;
        }

        public override bool Answers(string op)
        {
            return op == "Renrafen.Sop.ErrorInfo.Add";
        }

        public override JObject Answer(string op, Dictionary<string, string> fields)
        {
            if (string.IsNullOrEmpty(Field(fields, "ErrorInfo")))
            {
                return Error(40, "错误信息不能为空");
            }
            JObject report = new JObject();
            report["UserName"] = this._accounts.UserOf(Field(fields, "Sequence"));
            report["Sequence"] = Field(fields, "Sequence");
            report["ErrorTime"] = Field(fields, "ErrorTime");
            report["ErrorInfo"] = Field(fields, "ErrorInfo");
            report["ReceiveTime"] = Now();
            lock (DataFile.Lock)
            {
                JArray reports = DataFile.LoadArray(this._folder, "errors.json");
                reports.Add(report);
                DataFile.Save(this._folder, "errors.json", reports);
            }
            JObject reply = Ok();
            reply["IsOk"] = true;
            return reply;
        }
    }
}
