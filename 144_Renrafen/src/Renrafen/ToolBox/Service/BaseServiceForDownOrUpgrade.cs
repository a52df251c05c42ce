/*
 * Builds file paths for tool install and download files, rooted at
 * AppConfig.CurrentDomainDirectory under Tool\<toolCode>\.
 */
using System;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Service.Cache;
using System.IO;

namespace Renrafen.ToolBox.Service
{
    internal class BaseServiceForDownOrUpgrade
    {
        /// <summary>
        /// 根据工具编码获取起始路径
        /// </summary>
        /// <param name="toolCode">工具编码</param> 
        /// <returns>文件名</returns>
        protected string GetToolStartPath(string toolCode)
        {
            // Plain concatenation: toolCode "ABC" gives CurrentDomainDirectory + "Tool\ABC\".
            return AppConfig.CurrentDomainDirectory + "Tool\\" + toolCode + "\\";
        }
        /// <summary>
        /// 获取下载文件的完整文件名
        /// </summary>
        /// <param name="updateFile">更新文件</param> 
        /// <param name="toolCode">工具编码</param> 
        /// <returns>文件名</returns>
        protected string GetInstallFullName(FileBean updateFile, string toolCode)
        {
            string fileName = null;
            // A Path of "@system", in any case, puts the file in Environment.SystemDirectory and
            // ignores toolCode.
            if (updateFile.Path != null && updateFile.Path.ToLower() == "@system")
            {//系统目录下
                fileName = Environment.SystemDirectory+"\\" + updateFile.Name;
            }
            else
            {
                if (!string.IsNullOrEmpty(updateFile.Path))
                {
                    // Creates the subfolder as a side effect. For example, Path "bin" and Name
                    // "x.dll" give Tool\ABC\bin\x.dll.
                    fileName = GetToolStartPath(toolCode) + updateFile.Path;
                    if (!fileName.EndsWith("\\"))
                    {
                        fileName += "\\";
                    }
                    if (!Directory.Exists(fileName))
                    {
                        Directory.CreateDirectory(fileName);
                    }
                    fileName += updateFile.Name;
                }
                else
                {
                    fileName = GetToolStartPath(toolCode) + updateFile.Name;
                }
            }
            return fileName;
        }
        /// <summary>
        /// 获取下载文件的完整文件名
        /// </summary>
        /// <param name="updateFile">更新文件</param> 
        /// <param name="toolCode">工具编码</param> 
        /// <returns>文件名</returns>
        protected string GetStoredFileFullName(FileBean updateFile, string toolCode)
        {
            string fileName = null;
            // A null updateFile returns null here, whereas GetInstallFullName reads
            // updateFile.Path without a null check.
            if (updateFile != null)
            {
                // Stored copies live under temp\ and are named by UuidName rather than Name.
                fileName = GetToolStartPath(toolCode) + "temp\\" + updateFile.UuidName;
            }
            return fileName;
        }
    }
}
