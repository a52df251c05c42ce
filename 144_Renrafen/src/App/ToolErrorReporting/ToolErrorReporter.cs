/*
 * Builds client error reports and uploads them through ILatestToolDao, and also offers two lookups
 * on that DAO. SendErrorInfo either uploads at once or hands the work to ExcuteUseProgessBar,
 * which calls SendErrorCallback with the exception and text packed in an object array.
 * UploadErrorInfo joins a timestamped header, the exception details, machine details from
 * GetEnvironmentInfo and the local text into one string. GetAllClientTool maps tool codes to
 * names, and GetLatestUseTool falls back to the start page code.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool;
using App.Error.Service;
using Dao.LatestTool;
namespace App.ToolErrorReporting
{
    internal class ToolErrorReporter : IClientService, IServiceBase
    {
        private ILatestToolDao latestToolDao;

        public ToolErrorReporter(ILatestToolDao o)
        {
            latestToolDao = null;
            this.latestToolDao = o;
        }

        /// <summary>
        /// Unpacks the two-element array built in SendErrorInfo; with fewer than two elements
        /// nothing is sent, and the result is always null.
        /// </summary>
        private object SendErrorCallback(params object[] parms)
        {
            //处理的异常数据
            if (parms != null && parms.Length >= 2)
            {
                Exception ex = parms[0] as Exception;
                string info = DataConvert.ToString(parms[1]);
                this.UploadErrorInfo(ex, info);
            }
            return null;
        }
        //发送数据
        private void UploadErrorInfo(Exception o, string aa)
        {
            // Nothing is sent when there is neither an exception nor text.
            if (o == null && string.IsNullOrEmpty(aa))
            {
                return;
            }

            try
            {
                // The header carries the local time in yyyy-MM-dd HH:mm:ss, 24-hour form.
                string errorInfo = @"客户端错误报告" + Environment.NewLine + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;

                if (o == null)
                {
                    errorInfo += @"异常内容" + Environment.NewLine + @"无内部异常";
                }
                else
                {
                    errorInfo += @"异常内容" + Environment.NewLine + o.Source + Environment.NewLine + o.Message + Environment.NewLine + o.StackTrace + Environment.NewLine;
                }
                errorInfo += GetEnvironmentInfo();
                if (!string.IsNullOrEmpty(aa))
                {
                    errorInfo += @"本地记录" + Environment.NewLine + aa;
                }

                this.latestToolDao.UploadErrInfo(errorInfo);
            }
            catch (Exception ex)
            {
                // Upload failures are only logged, so reporting an error never throws back to the
                // caller.
                Log.WriteLog(ex);
            }
        }


        public Dictionary<string, string> GetAllClientTool()
        {
            IList<Tool_productsInfo> list = this.latestToolDao.GetAllClientTool();

            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Indexing by code keeps the last name when a code repeats; a null list yields
                    // an empty dictionary.
                    dic[list[i].Code] = list[i].Name;
                }
            }
            return dic;
        }

        public void SendErrorInfo(Exception o, string aa)
        {
            if (o == null && string.IsNullOrEmpty(aa))
                return;

            // From a non-UI thread the upload runs on the calling thread; on the UI thread it goes
            // through ExcuteUseProgessBar under the title Report Bugs.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                this.UploadErrorInfo(o, aa);
            }
            else
            {
                string title = "Report Bugs";
                ExcuteDelegate method = new ExcuteDelegate(this.SendErrorCallback);
                object[] parms = new object[2] { o, aa };
                ExcuteUseProgessBar.Excute(title, method, parms);
            }
        }

        /// <summary>
        /// 获取面板上次使用工具编码，如果没有使用过则返回首页编码
        /// </summary>
        /// <returns></returns>
        public string GetLatestUseTool()
        {
            // The start page enum name is the default when no record exists.
            string resultToolCode = SysToolEnum.Tool_StartPage.ToString();
            Tool_latestUse latestTool = this.latestToolDao.GetLatestUseTool();
            if (latestTool == null)
            {
                return resultToolCode;
            }

            // A stored record's Toolcode is returned as it is, without checking it.
            return latestTool.Toolcode;
        }

        private string GetEnvironmentInfo()
        {
            string errMsg = string.Empty;
            int ieVer = HtmlUtil.GetIEVersion();
            SystemInfo system = new SystemInfo();
            double availableVirtualMemory = 0.0;
            double availableMemory = 0.0;
            double totalPhysicalMemory = 0.0;
            double totalVirtualMemory = 0.0;
            // The four memory figures are filled through ref parameters, in the order total
            // physical, total virtual, available, available virtual.
            system.GetMemoryInfo(ref totalPhysicalMemory, ref totalVirtualMemory, ref availableMemory, ref availableVirtualMemory);

            //系统
            //屏幕尺寸，系统版本
            string os = system.GetOpertatingSystemName();

            //cpu信息
            int cpuCoreCount = 0;
            int cpuCount = 0;
            int processorCount = 0;
            system.GetCpuInfo(ref cpuCoreCount, ref cpuCount, ref processorCount);

            // Memory values are rounded to two decimal places with Math.Round before being joined
            // into the text.
            errMsg = @"客户端运行环境" + Environment.NewLine
                                    + @"操作系统：" + os
                                    + @"    内核版本：" + ieVer
                                    + @"    内存总计（G）：" + System.Math.Round(availableVirtualMemory, 2).ToString()
                                    + @"    可用内存（G）：" + System.Math.Round(totalPhysicalMemory, 2).ToString()
                                    + @"    未使用内存（G）：" + System.Math.Round(totalVirtualMemory, 2).ToString()
                                    + @"    电机总数：" + cpuCoreCount.ToString()
                                    + @"    核心总数：" + cpuCount.ToString()
                                    + @"    逻辑处理器总数：" + processorCount.ToString()
                                    + @"    系统当前用户名：" + Environment.NewLine;
            return errMsg;
        }
    }
}
