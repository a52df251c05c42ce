/*
 * Builds the tool lists and links for the start page from IStartPageDao, IOftenToolsDao and
 * IConfigDataDao. Each list turns stored tool records into ToolViewEntity objects and skips null,
 * unpublished or deleted tools. The often-used list is topped up with six default codes, which are
 * saved through the DAO when missing. The toolbox list puts a configured tool first and adds extra
 * labelled entries from configuration. Link getters fall back to built-in addresses when the DAO
 * returns none, and all but one append the current user's Sequence as secId.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Business.IService;
using System.Data;

namespace Renrafen.ToolBox.Service
{
    internal class StartPageService : IStartPageService
    {
        IStartPageDao _startPageDao = null;
        IOftenToolsDao _oftenToolsDao = null;
        IConfigDataDao _configDataDao = null;
        public StartPageService(IStartPageDao startPageDao, IOftenToolsDao oftenToolsDao, IConfigDataDao configDataDao)
        {
            _startPageDao = startPageDao;
            _oftenToolsDao = oftenToolsDao;
            _configDataDao = configDataDao;
        }
        /// <summary>
        /// Saves a user-set entry for the current login user with the current time. It returns the
        /// entity so callers can add it to their in-memory list without reloading from the DAO.
        /// </summary>
        private Tool_Often SaveOftenTool(string toolCode,int indexNum)
        {
            Tool_Often entity = new Tool_Often();
            entity.Indexnum = indexNum;
            entity.Modifytime = System.DateTime.Now;
            entity.Setbyuser = true;
            entity.Sszgusername = CurrentLoginUser.UserName;
            entity.Toolcode = toolCode;
            _oftenToolsDao.SaveOftenTools(entity);
            return entity;
        }

        /// <summary>
        /// 获取非常用工具列表
        /// </summary>
        /// <returns></returns>
        public IList<ToolViewEntity> GetOtherTools()
        {
            IList<ToolViewEntity> result = new List<ToolViewEntity>();
            IList<Tool_productsInfo> otherToolsList = _startPageDao.GetToolsNotOftenTool();
            if (otherToolsList != null && otherToolsList.Count > 0)
            {
                Tool_productsInfo tempTool = null;
                ToolViewEntity tempView = null;
                for (int i = 0; i < otherToolsList.Count; ++i)
                {
                    tempTool = otherToolsList[i];
                    // IndexNum is the position in the DAO list, counted from 1 and including
                    // skipped records. A skipped third record leaves the numbers 1, 2, 4.
                    if (tempTool == null || !tempTool.Ispub || tempTool.Del == 1)
                    {
                        continue;
                    }
                    else
                    {
                        tempView = new ToolViewEntity();
                        tempView.Code = tempTool.Code;
                        tempView.Name = tempTool.Name;
                        tempView.Img = ImageUtil.ConvertBytesToImg(tempTool.Pic);
                        tempView.IndexNum = i + 1;
                        tempView.ToolInfo = tempTool;
                        tempView.UseNum = tempTool.Usecount;
                        result.Add(tempView);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Compares codes case-insensitively by upper-casing both sides. Returns false for a null
        /// or empty list or an empty code, and ignores entries whose Toolcode is empty.
        /// </summary>
        private bool ExistTool(string toolCode, IList<Tool_Often> listEntity)
        {
            if (listEntity == null || listEntity.Count <= 0 || string.IsNullOrEmpty(toolCode))
            {
                return false;
            }
            for (int i = 0; i < listEntity.Count; ++i)
            {
                if (!string.IsNullOrEmpty(listEntity[i].Toolcode) && listEntity[i].Toolcode.ToUpper() == toolCode.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }
        private void AddNoExistTool(IList<Tool_Often> listEntity, string toolCode)
        {
            if (string.IsNullOrEmpty(toolCode))
            {
                return;
            }
            // The code is stored upper-cased, and a missing tool gets the next position: with four
            // entries in the list it is saved with Indexnum 5.
            toolCode = toolCode.ToUpper();
            if (!this.ExistTool(toolCode, listEntity))
            {
                Tool_Often entity = this.SaveOftenTool(toolCode, listEntity.Count + 1);
                listEntity.Add(entity);
            }
        }
        /// <summary>
        ///  获取淘宝工具箱下所有工具
        /// </summary>
        /// <returns></returns>
        public IList<ToolViewEntity> GetToolBoxTools()
        {
            IList<ToolViewEntity> result = new List<ToolViewEntity>();
            // 配置指定的工具，放在第一位显示
            string code = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig",
                "ToolBox", "FirtCode", "SNATCH");
            code = code.ToUpper();
            IList<Tool_productsInfo> ToolBoxTools = _startPageDao.GetToolBoxTools();
            // A null or empty DAO result leaves the list empty, and the DispalyTool step below
            // still runs.
            if (ToolBoxTools != null && ToolBoxTools.Count > 0)
            {
                Tool_productsInfo tempTool = null;
                ToolViewEntity firstToolView = null;
                ToolViewEntity tempView = null;
                for (int i = 0; i < ToolBoxTools.Count; ++i)
                {
                    tempTool = ToolBoxTools[i];
                    if (tempTool == null || !tempTool.Ispub || tempTool.Del == 1)
                    {
                        continue;
                    }
                    else
                    {
                        tempView = new ToolViewEntity();
                        tempView.Code = tempTool.Code;
                        tempView.Name = tempTool.Name;
                        tempView.Img = ImageUtil.ConvertBytesToImg(tempTool.Pic);
                        tempView.IndexNum = i + 1;
                        tempView.ToolInfo = tempTool;
                        tempView.UseNum = tempTool.Usecount;

                        // A matching tool is held back and inserted at index 0 after the loop; if
                        // several match, only the last is kept.
                        if (tempTool.Code.ToUpper() == code)
                        {
                            firstToolView = tempView;
                        }
                        else
                        {
                            result.Add(tempView);
                        }
                    }
                }
                if (firstToolView != null)
                {
                    result.Insert(0,firstToolView);
                }
            }
            //处理DispalyTool节点的进行下工具的展示显示
            DataTable dispalyTb = _configDataDao.GetSysConfigData("ToolBox", "DispalyTool");
            if (dispalyTb != null && dispalyTb.Rows.Count > 0)
            {
                if (result == null)
                {
                    result = new List<ToolViewEntity>();
                }
                int index = result.Count;
                DataRow dr = null;
                Tool_productsInfo tempTool = null;
                ToolViewEntity tempView = null;
                for (int i = 0; i < dispalyTb.Rows.Count; ++i)
                {
                    dr = dispalyTb.Rows[i];
                    if (dr == null || DataConvert.ToInt(dr["del"]) == 1)
                    {
                        continue;
                    }
                    string toolCode = DataConvert.ToString(dr["configKey"]);
                    // The lookup upper-cases and trims the key but compares it with Code as
                    // stored, so it matches only tools whose Code is already upper case.
                    ToolViewEntity temp1=this.GetToolByCodeFromList(result, toolCode);
                    if(temp1 == null)
                    {
                        continue;
                    }
                    tempTool = temp1.ToolInfo;
                    tempView = new ToolViewEntity();
                    tempView.Code = toolCode;
                    tempView.Name = DataConvert.ToString( dr["configValue"]);
                    tempView.Img = ImageUtil.ConvertBytesToImg(tempTool.Pic);
                    tempView.IndexNum = temp1.IndexNum;
                    tempView.ToolInfo = tempTool;
                    tempView.UseNum = tempTool.Usecount;
                    // IndexNum is the tool's DAO position counted from 1. An entry with IndexNum 3
                    // goes in at index 3 when the list is longer than 3; otherwise it is appended.
                    if(temp1.IndexNum < result.Count)
                    {
                        result.Insert(temp1.IndexNum,tempView);
                    }
                    else
                    {
                        result.Add(tempView);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 根据代码从列表种获取
        /// </summary>
        /// <param name="listViewEntity"></param>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        private ToolViewEntity GetToolByCodeFromList(IList<ToolViewEntity> listViewEntity, string toolCode)
        {
            // Returns the first entity with that code, or null for an empty code or no match.
            if(string.IsNullOrEmpty(toolCode))
            {
                return null;
            }
            toolCode = toolCode.ToUpper().Trim();
            for(int i=0; i< listViewEntity.Count; ++i)
            {
                if(listViewEntity[i].Code == toolCode)
                {
                    return listViewEntity[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 获取非淘宝工具箱工具
        /// </summary>
        /// <returns></returns>
        public IList<ToolViewEntity> GetNotToolBoxTools()
        {
            IList<ToolViewEntity> result = new List<ToolViewEntity>();
            IList<Tool_productsInfo> ToolBoxTools = _startPageDao.GetNotToolBoxTools();
            if (ToolBoxTools != null && ToolBoxTools.Count > 0)
            {
                Tool_productsInfo tempTool = null;
                ToolViewEntity tempView = null;
                for (int i = 0; i < ToolBoxTools.Count; ++i)
                {
                    tempTool = ToolBoxTools[i];
                    if (tempTool == null || !tempTool.Ispub || tempTool.Del == 1)
                    {
                        continue;
                    }
                    else
                    {
                        tempView = new ToolViewEntity();
                        tempView.Code = tempTool.Code;
                        tempView.Name = tempTool.Name;
                        tempView.Img = ImageUtil.ConvertBytesToImg(tempTool.Pic);
                        
                        tempView.IndexNum = i + 1;
                        tempView.ToolInfo = tempTool;
                        tempView.UseNum = tempTool.Usecount;
                        result.Add(tempView);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取常用工具
        /// </summary>
        /// <returns></returns>
        public IList<ToolViewEntity> GetOftenTools()
        {
            IList<ToolViewEntity> result = new List<ToolViewEntity>();

            // This DAO call runs before the often list is read, so the read sees its effect.
            _startPageDao.DeleteOtherToolsFroomOften();
            IList<Tool_Often> oftenToolList = _startPageDao.GetOftenTools();
            // A null or empty list from the DAO gets the six defaults.
            if (oftenToolList == null || oftenToolList.Count <= 0)
            {
                if (oftenToolList == null)
                {
                    oftenToolList = new List<Tool_Often>();
                }
                // 默认的6个
                Tool_Often tempOften = SaveOftenTool("SNATCH",1);
                oftenToolList.Add(tempOften);
                tempOften = SaveOftenTool("SHOPCOPY",2);
                oftenToolList.Add(tempOften);
                tempOften = SaveOftenTool("TRANSPACKAGE",3);
                oftenToolList.Add(tempOften);
                tempOften = SaveOftenTool("COPYTO_ALIBABA",4);
                oftenToolList.Add(tempOften);
                tempOften = SaveOftenTool("PAIMING",5);
                oftenToolList.Add(tempOften);
                tempOften = SaveOftenTool("SNATCHJD",6);
                oftenToolList.Add(tempOften);
            }
            else
            {
                // For an existing list only missing defaults are added, each at the next position,
                // so existing entries keep their order and numbers.
                this.AddNoExistTool(oftenToolList, "SNATCH");
                this.AddNoExistTool(oftenToolList, "SHOPCOPY");
                this.AddNoExistTool(oftenToolList, "TRANSPACKAGE");
                this.AddNoExistTool(oftenToolList, "COPYTO_ALIBABA");
                this.AddNoExistTool(oftenToolList, "PAIMING");
                this.AddNoExistTool(oftenToolList, "SNATCHJD");
            }

            Tool_productsInfo tempTool = null;
            ToolViewEntity tempView = null;
            for (int i=0; i<oftenToolList.Count; ++i )
            {
                // Each stored code is looked up again. Codes whose tool is missing, unpublished or
                // deleted are left out of the result but are not removed here.
                tempTool = _startPageDao.GetToolByCode(oftenToolList[i].Toolcode);
                if(tempTool == null || !tempTool.Ispub || tempTool.Del == 1)
                {
                    continue;
                }

                tempView = new ToolViewEntity();
                tempView.Code = tempTool.Code;
                tempView.Name = tempTool.Name;
                tempView.Img =ImageUtil.ConvertBytesToImg(tempTool.Pic);
                // Here IndexNum comes from the stored position rather than the list index.
                tempView.IndexNum = oftenToolList[i].Indexnum;
                tempView.UseNum = tempTool.Usecount;
                result.Add(tempView);
            }
            return result;
        }

        /// <summary>
        /// 获取上次使用工具
        /// </summary>
        /// <returns></returns>
        public IList<ToolViewEntity> GetLastestUseTools()
        {
            IList<ToolViewEntity> result = new List<ToolViewEntity>();
            IList<Tool_latestUse> latestUserList = _startPageDao.GetLastestUseTools();
            // No recent records give an empty list; otherwise the DAO order is kept and each entry
            // carries its last-use time.
            if (latestUserList == null || latestUserList.Count <= 0)
            {
                return result;
            }
            Tool_productsInfo tempTool = null;
            ToolViewEntity tempView = null;
            for (int i = 0; i < latestUserList.Count; ++i)
            {
                tempTool = _startPageDao.GetToolByCode(latestUserList[i].Toolcode);
                if (tempTool == null || !tempTool.Ispub || tempTool.Del == 1)
                {
                    continue;
                }
                tempView = new ToolViewEntity();
                tempView.Code = tempTool.Code;
                tempView.Name = tempTool.Name;
                tempView.Img = ImageUtil.ConvertBytesToImg(tempTool.Pic);
                tempView.LatestUseTime = latestUserList[i].Latestusetime;
                tempView.ToolInfo = tempTool;
                tempView.UseNum = tempTool.Usecount;
                result.Add(tempView);
            }

            return result;
        }


        public string GetFeedbackInfoUrl()
        {
            // Uses the DAO address, else DomainSetting.Fuwu, then adds the current user's Sequence
            // as the secId parameter through UrlUtil.AddParmToUrl.
            string url = _startPageDao.GetFeedbackInfoUrl();
            if (string.IsNullOrEmpty(url))
            {
                url = DomainSetting.Fuwu;
            }
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            return url;
        }

        public string GetActivePicUrl()
        {
            // Unlike the other link getters, the picture address gets no secId parameter.
            string url = _startPageDao.GetActivePicUrl();
            if (string.IsNullOrEmpty(url))
            {
                url = "http://www.toolvendor.example/r/images/cx/gjxtc888.gif";
            }
            return url;
        }

        public string GetActiveOrderUrl()
        {
            // Falls back to a built-in address when the DAO gives none, then adds secId as
            // GetFeedbackInfoUrl does.
            string url = _startPageDao.GetActiveOrderUrl();
            if (string.IsNullOrEmpty(url))
            {
                url = "http://www.toolvendor.example/services/Service.aspx?id=10";
            }
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            return url;
        }

        public string GetGGUrl()
        {
            // Same fallback and secId handling as GetActiveOrderUrl.
            string url = _startPageDao.GetGGUrl();
            if (string.IsNullOrEmpty(url))
            {
                url = "http://fuwu.toolvendor.example/tools/RightGG.aspx";
            }
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            return url;
        }
    }
}
