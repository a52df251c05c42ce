// Stand-in for the usage-statistics SDK (user.Analysis.SDK): the uploads, recorded in a local store folder.
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using StandIn;
using user.Analysis.SDK.Response;

namespace user.Analysis.SDK.Response
{
    /// <summary>
    /// The answer of an upload: whether it was recorded.
    /// </summary>
    public abstract class AnalysisResponse
    {
        public bool IsError { get; set; }

        public string ErrMsg { get; set; }
    }

    public class FunUseResponse : AnalysisResponse
    {
    }

    public class FunDataNumResponse : AnalysisResponse
    {
    }

    public class FaultReasonResponse : AnalysisResponse
    {
    }
}

namespace user.Analysis.SDK
{
    /// <summary>
    /// Uploads usage statistics. Each upload is one JSON line appended to a file of the local store
    /// (appSettings key "AnalysisStore", default "AnalysisStore" beside the program):
    /// &lt;loginId&gt;/funuse.log, fundatanum.log and faultreason.log. The account name and
    /// password are not kept. The async flag is accepted; the line is written at once.
    /// </summary>
    public static class ApiClient
    {
        public const string SettingKey = "AnalysisStore";

        private static string folder;

        public static string Folder
        {
            get { return string.IsNullOrEmpty(folder) ? (folder = StoreFiles.DefaultFolder(SettingKey)) : folder; }
            set { folder = value; }
        }

        /// <summary>
        /// 功能使用记录.
        /// </summary>
        public static void UploadFunUse(string adminName, string adminPwd, int loginId, string code, string name, int status, string useType, DateTime useTime, bool isAsync, out FunUseResponse response)
        {
            response = Record(new FunUseResponse(), loginId, "funuse.log", new { code, name, status, useType, useTime });
        }

        /// <summary>
        /// 功能数据量记录.
        /// </summary>
        public static void UploadFunDataNum(string adminName, string adminPwd, int loginId, string code, string name, int num1, int num2, int num3, DateTime useTime, bool isAsync, out FunDataNumResponse response)
        {
            response = Record(new FunDataNumResponse(), loginId, "fundatanum.log", new { code, name, num1, num2, num3, useTime });
        }

        /// <summary>
        /// 故障原因记录.
        /// </summary>
        public static void UploadFaultReason(string adminName, string adminPwd, int loginId, string text1, string text2, string text3, string text4, string text5, string text6, string text7, bool isAsync, out FaultReasonResponse response)
        {
            response = Record(new FaultReasonResponse(), loginId, "faultreason.log", new { text1, text2, text3, text4, text5, text6, text7, time = DateTime.Now });
        }

        private static T Record<T>(T response, int loginId, string fileName, object entry) where T : AnalysisResponse
        {
            if (loginId <= 0)
            {
                response.IsError = true;
                response.ErrMsg = "未登录";
                return response;
            }
            lock (StoreFiles.SyncRoot)
            {
                string path = Path.Combine(Folder, loginId.ToString(), fileName);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.AppendAllText(path, JsonConvert.SerializeObject(entry) + Environment.NewLine, new UTF8Encoding(false));
            }
            response.IsError = false;
            return response;
        }
    }
}
