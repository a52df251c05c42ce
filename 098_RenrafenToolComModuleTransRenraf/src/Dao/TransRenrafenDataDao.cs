/*
 * Copies a toolbox shop, and the items named by the current user's transfer records, from the
 * database behind the inherited Session into a separate SQL Server CE file at RenrafenDbPathStr.
 * StartImportRenrafen drives the run. It finds or creates the matching target shop, copies freight
 * templates and shop categories when that shop is new, and builds maps from source ids to the ids
 * the target database assigned. Items are inserted before any dependent table, because each later
 * table rewrites its itemId through the item map. RenrafenDbPathStr must be set before the run,
 * and ImportedItemIds exposes the item map of the latest run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransRenrafenData.DbEntity;
using Renrafen.Tool.ComModule.TransRenrafenData.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Dao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.IO;
using Sys_shop = Renrafen.Tool.ComModule.TransRenrafenData.DbEntity.Sys_shop;
using Sys_shopSort = Renrafen.Tool.ComModule.TransRenrafenData.DbEntity.Sys_shopSort;
using Sys_shopShip = Renrafen.Tool.ComModule.TransRenrafenData.DbEntity.Sys_shopShip;
using Sys_downloadTask = Renrafen.Tool.ComModule.TransRenrafenData.DbEntity.Sys_downloadTask;
using Sys_userConfig = Renrafen.Tool.ComModule.TransRenrafenData.DbEntity.Sys_userConfig;
using Sp_listOperation = Renrafen.Tool.ComModule.TransRenrafenData.DbEntity.Sp_listOperation;
using Sp_transferRecord = Renrafen.Tool.ComModule.DbEntity.Sp_transferRecord;
using Sp_item = Renrafen.Tool.ComModule.DbEntity.Sp_item;
using Sp_customProperty = Renrafen.Tool.ComModule.DbEntity.Sp_customProperty;
using Sp_customPropertyValue = Renrafen.Tool.ComModule.DbEntity.Sp_customPropertyValue;
using Sp_foodSecurity = Renrafen.Tool.ComModule.DbEntity.Sp_foodSecurity;
using Sp_itemContent = Renrafen.Tool.ComModule.DbEntity.Sp_itemContent;
using Sp_pictures = Renrafen.Tool.ComModule.DbEntity.Sp_pictures;
using Sp_property = Renrafen.Tool.ComModule.DbEntity.Sp_property;
using Sp_sellProperty = Renrafen.Tool.ComModule.DbEntity.Sp_sellProperty;
using Sp_shopSort = Renrafen.Tool.ComModule.DbEntity.Sp_shopSort;
using Sp_sysSort = Renrafen.Tool.ComModule.DbEntity.Sp_sysSort;

namespace Renrafen.Tool.ComModule.TransRenrafenData.Dao
{
    /// <summary>
    /// Reads source rows through the inherited Session and writes target rows through sgSession. A
    /// query sent to the wrong one reads the other database, so the Get helpers use Session and
    /// every insert, update or read of target rows uses sgSession.
    /// </summary>
    class TransRenrafenDataDao : CommonBaseDao, ITransRenrafenDataDao
    {
        /// <summary>
        /// Full path of the target database file. It is placed into the connection string, and
        /// TransRenrafenSpItem also searches it for a DB directory segment to decide where to copy
        /// pictures. When it is null or empty, GetRenrafenShopByToolboxShop returns null without
        /// opening any database.
        /// </summary>
        public string RenrafenDbPathStr { get; set; }

        /// <summary>
        /// Maps source item id to target item id. StartImportRenrafen resets it to an empty map at
        /// the start of each run and replaces it once items are inserted, so a run that stops
        /// before the item step leaves it empty instead of keeping the previous result.
        /// </summary>
        public IDictionary<int, int> ImportedItemIds { get; private set; }

        #region 公共
        /// <summary>
        /// 声明sqlce连接数据库的字符串
        /// </summary>
        private string SqlServerCe_Conn
        {
            get
            {
                // Rebuilt on every read from the current RenrafenDbPathStr. The password is
                // Keys.passwordKey, Base64-decoded and read as UTF-8 text. The temp file, maximum
                // database and buffer size settings are each 2048.
                string sqlCeConn = @"Temp File Max Size = 2048;
                                    Data source=" + RenrafenDbPathStr + ";Password = " +
                    Encoding.UTF8.GetString(Convert.FromBase64String(Keys.passwordKey)) +
                    ";Max Database Size = 2048; Max Buffer Size = 2048";

                return sqlCeConn;
            }
        }

        /// <summary>
        /// 获取当前程序执行目录
        /// </summary>
        private string CurrentDirectory
        {
            get
            {
                // Base directory of the application domain; the picture copy in
                // TransRenrafenSpItem appends "pic" and a folder name to it.
                string currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                // Guarantees a trailing separator, so on Windows "C:\app" becomes "C:\app\" while
                // "C:\app\" is returned unchanged.
                if (!currentDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    currentDirectory += Path.DirectorySeparatorChar;
                }
                return currentDirectory;
            }
        }


        /// <summary>
        /// 生意管家的数据操作Session
        /// </summary>
        private DataUtil.Session sgSession
        {
            get
            {
                // Every read constructs a new Session object from a freshly built connection
                // string. Two uses of sgSession in a row, such as an insert followed by a query,
                // therefore go through separate Session objects and share only what the database
                // file itself holds.
                return new DataUtil.Session(DbTypeEnum.SqlServerCe, SqlServerCe_Conn);
            }
        }
        #endregion

        #region 获取生意管家网店

        /// <summary>
        /// 根据工具箱对象获得生意管家的网店(如果不存在就新建一个)
        /// </summary>
        /// <param name="tbshop">工具箱对象</param>
        /// <param name="isCreatShop"></param>
        /// <returns>如果成功就返回生意管家网店对象，否则返回NULL</returns>
        public Sys_shop GetRenrafenShopByToolboxShop(ToolBox.DbEntity.Sys_shop tbshop, out bool isCreatShop)
        {
            // Set to true only after this call has itself inserted the shop. StartImportRenrafen
            // passes the flag to TransShopShip and TransShopSort, which copy templates and
            // categories only for a newly created shop.
            isCreatShop = false;

            Sys_shop sgShop = null;

            // With no target path set, nothing is looked up. The method falls through to the final
            // return with null, and StartImportRenrafen reports that creating the shop failed.
            if (!string.IsNullOrEmpty(this.RenrafenDbPathStr))
            {
                // Matches on the pair of Sysid and Username. An existing match is returned as it
                // is: none of its fields are refreshed, no download tasks are queued and the login
                // config row is left alone.
                sgShop = sgSession.GetFristEntityByWhere<Sys_shop>("sysid={0} and username={1}", new object[] { tbshop.Sysid, tbshop.Username });
                if (sgShop != null)
                {
                    return sgShop;
                }

                //如果不存在执行新建
                sgShop = new Sys_shop();

                //没有的网店做新建              
                sgShop.Appkey = tbshop.Appkey;
                sgShop.Appsecret = tbshop.Appsecret;
                sgShop.Assignstate = tbshop.Assignstate;
                // A non-empty source Authcode is decrypted with RijndaelCrypt before it is stored,
                // so the target receives the plain value. A null or empty code becomes an empty
                // string.
                if (!string.IsNullOrEmpty(tbshop.Authcode))
                {
                    string pass = RijndaelCrypt.DecryptTo(tbshop.Authcode);
                    sgShop.Authcode = pass;
                }
                else
                {
                    sgShop.Authcode = string.Empty;
                }

                sgShop.Autologin = tbshop.Autologin;
                sgShop.Awssecret = tbshop.Awssecret;
                sgShop.Credit = tbshop.Credit;
                sgShop.Crtdate = DataConvert.ToDateTime(tbshop.Appsecret);
                sgShop.Expiresdate = DataConvert.ToDateTime(tbshop.Appkey);
                // Expiresin starts at zero and Sszgusername starts empty rather than being copied
                // from the source shop.
                sgShop.Expiresin = 0;
                sgShop.Goodeval = tbshop.Goodeval;
                sgShop.Isdefault = tbshop.Isdefault;
                sgShop.Isdelete = tbshop.Isdelete;
                sgShop.Istmall = tbshop.Istmall;
                sgShop.Modifydate = tbshop.Modifydate;
                sgShop.Name = tbshop.Name;
                sgShop.Password = tbshop.Password;
                sgShop.Processid = tbshop.Processid;
                sgShop.Processname = tbshop.Processname;
                sgShop.Remark = tbshop.Remark;
                sgShop.Shopshowurl = tbshop.Shopshowurl;
                sgShop.Sszgusername = string.Empty;
                sgShop.Sysid = tbshop.Sysid;
                sgShop.Totaleval = tbshop.Totaleval;
                sgShop.Totalitem = tbshop.Totalitem;
                sgShop.Useapi = tbshop.Useapi;
                sgShop.Username = tbshop.Username;


                try
                {
                    // If the insert throws, the error is logged and null is returned. isCreatShop
                    // then stays false, and no download task or config row is written.
                    this.sgSession.Insert<Sys_shop>(sgShop);
                    // Marked as created only after Insert has returned. The steps below read
                    // sgShop.Id, and the login config is skipped if that id is not positive.
                    isCreatShop = true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    return null;
                }


                //如果是淘宝，需要分类/运费模板 特殊处理
                if (sgShop.Sysid == (int)EnumSysId.TaoBao)
                {
                    //下载任务的创建
                    Sys_downloadTask downloadTask = new Sys_downloadTask();

                    //下载当前网店的分类
                    try
                    {
                        // Shops whose Sysid is EnumSysId.TaoBao get two download tasks: one for
                        // all custom categories and one for all freight templates. Each task has
                        // priority 1, state None and Detailcreated false, and is written in its
                        // own try. A failure of the first therefore does not stop the second, and
                        // neither failure stops the shop from being returned.
                        downloadTask.Createtime = DateTime.Now;
                        downloadTask.Shopid = sgShop.Id;
                        downloadTask.Shopname = sgShop.Name;
                        downloadTask.Contenttype = (int)ToolBox.DbEntity.EnumContentType.SHOPSORT;
                        downloadTask.Taskname = "(新建网店)下载所有自定义分类";
                        downloadTask.Detailcreated = false;
                        downloadTask.Downloadstate = (int)EnumDownLoadState.None;
                        downloadTask.Priority = 1;
                        downloadTask.Statechangetime = DateTime.Now;
                        downloadTask.Del = (int)EnumDataState.None;
                        downloadTask.Sszgusername = string.Empty;
                        downloadTask.Sysid = sgShop.Sysid;

                        this.sgSession.Insert<Sys_downloadTask>(downloadTask);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }

                    //下载当前网店的运费模板
                    try
                    {
                        // A new entity is built for the template task, so nothing set on the
                        // category task carries over apart from the fields assigned again here.
                        downloadTask = new Sys_downloadTask();
                        downloadTask.Createtime = DateTime.Now;
                        downloadTask.Shopid = sgShop.Id;
                        downloadTask.Shopname = sgShop.Name;
                        downloadTask.Contenttype = (int)ToolBox.DbEntity.EnumContentType.SHIPTEMPLET;
                        downloadTask.Taskname = "(新建网店)下载所有运费模板";
                        downloadTask.Detailcreated = false;
                        downloadTask.Downloadstate = (int)EnumDownLoadState.None;
                        downloadTask.Priority = 1;
                        downloadTask.Statechangetime = DateTime.Now;
                        downloadTask.Del = (int)EnumDataState.None;
                        downloadTask.Sszgusername = string.Empty;
                        downloadTask.Sysid = sgShop.Sysid;
                        this.sgSession.Insert<Sys_downloadTask>(downloadTask);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                }


                //设置生意管家当前网店为数据转换网店
                if (sgShop != null && sgShop.Id > 0)
                {
                    try
                    {
                        // The config row keyed by group "NetShopClient", section "Login" and key
                        // "Start" is given the new shop's id as text; a shop with id 17 stores
                        // "17". If no such row exists it is inserted, otherwise the first matching
                        // row is updated. Any error is logged, and the shop is still returned.
                        string where = "sectionGroup={0} and sectionName={1} and configKey={2}";
                        Sys_userConfig uc = sgSession.GetFristEntityByWhere<Sys_userConfig>(where,
                            new object[] { "NetShopClient", "Login", "Start" });

                        if (uc == null)
                        {
                            uc = new Sys_userConfig();
                            uc.Sectiongroup = "NetShopClient";
                            uc.Sectionname = "Login";
                            uc.Configkey = "Start";
                            uc.Configvalue = DataConvert.ToString(sgShop.Id);
                            uc.Sszgusername = string.Empty;
                            this.sgSession.Insert<Sys_userConfig>(uc);
                        }
                        else
                        {
                            uc.Configvalue = DataConvert.ToString(sgShop.Id);
                            this.sgSession.UpdateByKey<Sys_userConfig>(uc);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                }

                // Reached after a successful insert, whether or not the download tasks and config
                // row were written.
                return sgShop;

            }

            // Reached only when RenrafenDbPathStr is null or empty, so the value here is null.
            return sgShop;
        }

        #endregion

        #region 获取工具箱导入生意管家数据转移记录

        /// <summary>
        /// 获取工具箱导入生意管家数据转移记录
        /// </summary>
        /// <returns></returns>
        public IList<Sp_transferRecord> GetTbSpTransferRecordList()
        {
            // Transfer records of the logged-in user whose targetItemId is not zero.
            // StartImportRenrafen also skips records whose value is negative, and it treats
            // targetItemId as the id of the source item to import.
            return Session.GetEntityListByWhere<Sp_transferRecord>("renrafenUserName={0} and targetItemId != 0", new object[]{ CurrentLoginUser.UserName });
        }

        #endregion

        #region 插入导入的数据


        /// <summary>
        /// 开始导入数据
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public string StartImportRenrafen(int shopId)
        {
            // An empty message means the run finished without a reported problem. Each non-empty
            // value is either a failure text or the notice that nothing was imported.
            string msg = string.Empty;
            // Cleared first, so a run that returns early does not leave the previous run's map
            // visible.
            this.ImportedItemIds = new Dictionary<int, int>();

            // Source shop whose fields are copied into the target shop and whose id selects the
            // source templates and categories.
            ToolBox.DbEntity.Sys_shop tbshop = ToolServer.ShopData.GetShopById(shopId);

            bool isCreateShop = false;
            //获得生意管家Session
            Sys_shop sgShop = GetRenrafenShopByToolboxShop(tbshop, out isCreateShop);

            // Null comes back when the path is unset or the shop insert failed. In both cases
            // nothing else is imported.
            if (sgShop == null)
            {
                msg = "创建新网店失败！";
                return msg;
            }

            try
            {
                Dictionary<int, int> dicShopShipIds = new Dictionary<int, int>();
                Dictionary<int, int> dicShopSortIds = new Dictionary<int, int>();
                // Both maps are built before items because TransRenrafenSpItem rewrites each
                // item's Shiptplid and Shopsortids through them. An empty map is returned when the
                // source shop has no templates or categories.
                dicShopShipIds = TransShopShip(isCreateShop, tbshop, sgShop);
                dicShopSortIds = TransShopSort(isCreateShop, tbshop, sgShop);

                //数据转移的itemid集合  只有数据转移的才导入
                string itemIds = string.Empty;
                // The target item ids of the transfer records are collected into a comma list of
                // source item ids.
                IList<Sp_transferRecord> transferRecordList = GetTbSpTransferRecordList();
                if (transferRecordList != null && transferRecordList.Count > 0)
                {
                    Sp_transferRecord sptr;
                    for (int i = 0; i < transferRecordList.Count; i++)
                    {
                        sptr = transferRecordList[i];
                        if (sptr.Targetitemid > 0)
                        {
                            // Records with Targetitemid 5, 0 and 9 give "5,9," here, and the trim
                            // below turns that into "5,9".
                            itemIds += sptr.Targetitemid + ",";
                        }
                    }
                }

                itemIds = itemIds.TrimEnd(',');

                //需要导入商品列表
                IList<Sp_item> tbSpItemList = GetTbSpItemListByItemIds(itemIds);

                // Filled from the keys of the item map. The keys are source ids, so the dependent
                // tables are read from the source database by the same ids that chose the items.
                string newItemIds = string.Empty;
                // When no source items are found, the message stays empty and ImportedItemIds
                // stays empty, so the caller sees the same result as a successful run with nothing
                // in it.
                if (tbSpItemList != null && tbSpItemList.Count > 0)
                {
                    Dictionary<int, int> dicItemIds = new Dictionary<int, int>();
                    dicItemIds = TransRenrafenSpItem(tbSpItemList, sgShop, dicShopShipIds, dicShopSortIds);
                    this.ImportedItemIds = dicItemIds;
                    // An empty map means every item insert failed or returned no id. Nothing
                    // dependent is copied in that case.
                    if (dicItemIds.Count <= 0)
                    {
                        msg = "没有需要导入的数据。";
                        return msg;
                    }
                    // Walks the map once per entry to collect its keys. A map of {5→101, 9→102}
                    // gives "5,9" after the trim below.
                    Dictionary<int, int>.Enumerator de = dicItemIds.GetEnumerator();
                    for (int i = 0; i < dicItemIds.Count; i++)
                    {
                        if (de.MoveNext())
                        {
                            int key = de.Current.Key; int value = de.Current.Value;
                            newItemIds += key + ",";
                        }
                    }
                    newItemIds = newItemIds.TrimEnd(',');

                    //自定义属性
                    IList<Sp_customProperty> tbSpCustomPropertyList = GetTbSpCustomPropertyList(newItemIds);
                    // Each dependent table is read and copied on its own. Each Trans method logs
                    // its own failure, so one table failing does not stop the next. The outer
                    // catch sees only exceptions raised by the reads or by the earlier steps.
                    if (tbSpCustomPropertyList != null && tbSpCustomPropertyList.Count > 0)
                    {
                        TransRenrafenSpCustomProperty(tbSpCustomPropertyList, sgShop, dicItemIds);
                    }

                    //自定义属性值
                    IList<Sp_customPropertyValue> tbSpCustomPropertyValueList = GetTbSpCustomPropertyValueList(newItemIds);
                    if (tbSpCustomPropertyValueList != null && tbSpCustomPropertyValueList.Count > 0)
                    {
                        TransRenrafenSpCustomPropertyValue(tbSpCustomPropertyValueList, sgShop, dicItemIds);
                    }

                    //食品安全
                    IList<Sp_foodSecurity> tbSpFoodSecurityList = GetTbSpFoodSecurityList(newItemIds);
                    if (tbSpFoodSecurityList != null && tbSpFoodSecurityList.Count > 0)
                    {
                        TransRenrafenSpFoodSecurity(tbSpFoodSecurityList, sgShop, dicItemIds);
                    }

                    //商品描述
                    IList<Sp_itemContent> tbSpItemContentList = GetTbSpItemContentList(newItemIds);
                    if (tbSpItemContentList != null && tbSpItemContentList.Count > 0)
                    {
                        TransRenrafenSpItemContent(tbSpItemContentList, sgShop, dicItemIds);
                    }

                    //图片
                    IList<Sp_pictures> tbSpPicturesList = GetTbSpPicturesList(newItemIds);
                    if (tbSpPicturesList != null && tbSpPicturesList.Count > 0)
                    {
                        TransRenrafenSpPictures(tbSpPicturesList, sgShop, dicItemIds);
                    }

                    //属性
                    IList<Sp_property> tbSpPropertyList = GetTbSpPropertyList(newItemIds);
                    if (tbSpPropertyList != null && tbSpPropertyList.Count > 0)
                    {
                        TransRenrafenSpPropertyList(tbSpPropertyList, sgShop, dicItemIds);
                    }

                    //销售属性
                    IList<Sp_sellProperty> tbSpSellPropertyList = GetTbSpSellPropertyList(newItemIds);
                    if (tbSpSellPropertyList != null && tbSpSellPropertyList.Count > 0)
                    {
                        TransRenrafenSpSellProperty(tbSpSellPropertyList, sgShop, dicItemIds);
                    }

                    //店铺分类
                    IList<Sp_shopSort> tbSpShopSortList = GetTbSpShopSortList(newItemIds);
                    if (tbSpShopSortList != null && tbSpShopSortList.Count > 0)
                    {
                        // Shop category links also take the category map, because their Shopsortid
                        // must point at target categories.
                        TransRenrafenSpShopSort(tbSpShopSortList, sgShop, dicItemIds, dicShopSortIds);
                    }

                    //平台属性
                    IList<Sp_sysSort> tbSpSysSortList = GetTbSpSysSortList(newItemIds);
                    if (tbSpSysSortList != null && tbSpSysSortList.Count > 0)
                    {
                        //平台分类
                        TransRenrafenSpSysSort(tbSpSysSortList, sgShop, dicItemIds);
                    }

                }

            }
            catch (Exception ex)
            {
                // Rows already written before the exception stay in the target database; only the
                // message reports the failure.
                Log.WriteLog(ex);
                msg="数据转换出现异常!";
            }

            return msg;
        }

        /// <summary>
        /// 导入商品的店铺分类
        /// </summary>
        /// <returns></returns>
        private Dictionary<int, int> TransShopSort(bool isCreateShop, ToolBox.DbEntity.Sys_shop tbshop, Sys_shop sgShop)
        {
            // Maps source shop category id to target shop category id. Categories are matched
            // between the two databases by Keyinshop, because their ids differ.
            Dictionary<int, int> dicIds = new Dictionary<int, int>();

            IList<ToolBox.DbEntity.Sys_shopSort> tbShopSorts = null;
            IList<Sys_shopSort> sgShopSorts = new List<Sys_shopSort>();

            tbShopSorts = ToolServer.ShopData.GetShopSortsByShopId(tbshop.Id);

            if (tbShopSorts != null && tbShopSorts.Count > 0)
            {
                // Maps Keyinshop to source category id. If two source categories share a
                // Keyinshop, the later one wins.
                Dictionary<string, int> dicTbKeyInShopAndSgShopSortId = new Dictionary<string, int>();

                // For a new shop, level-1 categories are inserted first and read back to learn
                // their target ids. Level-2 categories are then inserted with their Parentid
                // translated through those ids. Categories at other levels are not inserted.
                if (isCreateShop)
                {
                    Sys_shopSort addShopSort = null;
                    //导入所有一级节点分类
                    foreach (ToolBox.DbEntity.Sys_shopSort tbShopSort in tbShopSorts)
                    {
                        if (!string.IsNullOrEmpty(tbShopSort.Keyinshop))
                        {
                            dicTbKeyInShopAndSgShopSortId[tbShopSort.Keyinshop] = tbShopSort.Id;

                            if (tbShopSort.Sortlevels == 1)
                            {
                                addShopSort = new Sys_shopSort();
                                addShopSort.Apikey = tbShopSort.Apikey;
                                addShopSort.Crtdate = tbShopSort.Crtdate;
                                addShopSort.Isdelete = tbShopSort.Isdelete;
                                addShopSort.Isupload = tbShopSort.Isupload;
                                addShopSort.Keyinshop = tbShopSort.Keyinshop;
                                addShopSort.Modifydate = tbShopSort.Modifydate;
                                // Level-1 categories keep their source Parent and Parentid values
                                // unchanged.
                                addShopSort.Parent = tbShopSort.Parent;
                                addShopSort.Parentid = tbShopSort.Parentid;
                                addShopSort.Path = tbShopSort.Path;
                                addShopSort.Shopid = sgShop.Id;
                                addShopSort.Sortlevels = tbShopSort.Sortlevels;
                                addShopSort.Sortname = tbShopSort.Sortname;
                                addShopSort.Synchstate = tbShopSort.Synchstate;
                                addShopSort.Uploadfailmsg = tbShopSort.Uploadfailmsg;
                                sgShopSorts.Add(addShopSort);
                            }
                        }

                    }

                    try
                    {
                        // If the level-1 batch fails, it is only logged. The read below then finds
                        // no new rows, and every level-2 category is skipped because its parent is
                        // not in the map.
                        this.sgSession.InsertList<Sys_shopSort>(sgShopSorts);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }

                    // Reads every target category of the shop. A source category with id 40 and
                    // key "A", matched to a target row with id 7 and key "A", gives dicIds[40] =
                    // 7.
                    sgShopSorts = sgSession.GetEntityListByWhere<Sys_shopSort>("shopId={0}", new object[] { sgShop.Id });

                    if (sgShopSorts != null && sgShopSorts.Count > 0)
                    {
                        foreach (Sys_shopSort ssShopSort in sgShopSorts)
                        {
                            if (!string.IsNullOrEmpty(ssShopSort.Keyinshop) && dicTbKeyInShopAndSgShopSortId.ContainsKey(ssShopSort.Keyinshop))
                            {
                                dicIds[dicTbKeyInShopAndSgShopSortId[ssShopSort.Keyinshop]] = ssShopSort.Id;
                            }
                        }
                    }

                    //导入所有二级节点分类
                    sgShopSorts = new List<Sys_shopSort>();
                    foreach (ToolBox.DbEntity.Sys_shopSort tbShopSort in tbShopSorts)
                    {
                        // Only level-2 categories whose source parent was mapped in the first pass
                        // are inserted. Others, including those with an empty Keyinshop, are
                        // dropped.
                        if (!string.IsNullOrEmpty(tbShopSort.Keyinshop) && tbShopSort.Sortlevels == 2 && dicIds.ContainsKey(tbShopSort.Parentid))
                        {
                            addShopSort = new Sys_shopSort();
                            addShopSort.Apikey = tbShopSort.Apikey;
                            addShopSort.Crtdate = tbShopSort.Crtdate;
                            addShopSort.Isdelete = tbShopSort.Isdelete;
                            addShopSort.Isupload = tbShopSort.Isupload;
                            addShopSort.Keyinshop = tbShopSort.Keyinshop;
                            addShopSort.Modifydate = tbShopSort.Modifydate;
                            addShopSort.Parent = tbShopSort.Parent;
                            // A source level-2 category whose Parentid is 40 gets Parentid 7 when
                            // the level-1 parent was stored with id 7.
                            addShopSort.Parentid = dicIds[tbShopSort.Parentid];
                            addShopSort.Path = tbShopSort.Path;
                            addShopSort.Shopid = sgShop.Id;
                            addShopSort.Sortlevels = tbShopSort.Sortlevels;
                            addShopSort.Sortname = tbShopSort.Sortname;
                            addShopSort.Synchstate = tbShopSort.Synchstate;
                            addShopSort.Uploadfailmsg = tbShopSort.Uploadfailmsg;
                            sgShopSorts.Add(addShopSort);
                        }
                    }
                    try
                    {
                        this.sgSession.InsertList<Sys_shopSort>(sgShopSorts);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                }
                else
                {
                    //已有的网店：按keyInShop对应它已有的分类
                    foreach (ToolBox.DbEntity.Sys_shopSort tbShopSort in tbShopSorts)
                    {
                        // For an existing shop nothing is inserted. Only the key map is built, and
                        // matching against the shop's existing categories happens below.
                        if (!string.IsNullOrEmpty(tbShopSort.Keyinshop))
                        {
                            dicTbKeyInShopAndSgShopSortId[tbShopSort.Keyinshop] = tbShopSort.Id;
                        }
                    }
                }



                // Rebuilds the map from all target categories of the shop, so the level-2 rows
                // inserted above are included. Entries from the first pass are rewritten with the
                // same values.
                sgShopSorts = sgSession.GetEntityListByWhere<Sys_shopSort>("shopId={0}", new object[] { sgShop.Id });

                if (sgShopSorts != null && sgShopSorts.Count > 0)
                {
                    foreach (Sys_shopSort ssShopSort in sgShopSorts)
                    {
                        if (!string.IsNullOrEmpty(ssShopSort.Keyinshop) && dicTbKeyInShopAndSgShopSortId.ContainsKey(ssShopSort.Keyinshop))
                        {
                            dicIds[dicTbKeyInShopAndSgShopSortId[ssShopSort.Keyinshop]] = ssShopSort.Id;
                        }
                    }
                }
            }
            // Source categories with an empty Keyinshop, or with no target row of the same key,
            // are absent from the result.
            return dicIds;
        }

        /// <summary>
        /// 导入商品的运费模板
        /// </summary>
        /// <returns></returns>
        private Dictionary<int, int> TransShopShip(bool isCreateShop, ToolBox.DbEntity.Sys_shop tbshop, Sys_shop sgShop)
        {
            // Maps source freight template id to target template id, matching the two databases by
            // the Keys field.
            Dictionary<int, int> dicIds = new Dictionary<int, int>();

            IList<ToolBox.DbEntity.Sys_shopShip> tbShopShips = null;
            IList<Sys_shopShip> sgShopShips = new List<Sys_shopShip>();

            tbShopShips = ToolServer.ShopData.GetShopShipsByShopId(tbshop.Id);

            if (tbShopShips != null && tbShopShips.Count > 0)
            {
                // Only a newly created shop gets all source templates inserted, with Shopid set to
                // the target shop. An existing shop is only matched against the templates it
                // already has.
                if (isCreateShop)
                {
                    Sys_shopShip addShop = null;
                    foreach (ToolBox.DbEntity.Sys_shopShip tbSshop in tbShopShips)
                    {
                        addShop = new Sys_shopShip();
                        addShop.Crtdate = tbSshop.Crtdate;
                        addShop.Keys = tbSshop.Keys;
                        addShop.Modifydate = tbSshop.Modifydate;
                        addShop.Name = tbSshop.Name;
                        addShop.Remark = tbSshop.Remark;
                        addShop.Shopid = sgShop.Id;
                        addShop.Synchstate = tbSshop.Synchstate;
                        sgShopShips.Add(addShop);
                    }

                    try
                    {
                        // A failed batch is only logged. The matching below then finds no new
                        // templates, and items keep their source Shiptplid.
                        this.sgSession.InsertList<Sys_shopShip>(sgShopShips);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                }

                Dictionary<string, int> dicTbKeysAndSgShopShipId = new Dictionary<string, int>();

                // Maps Keys to target template id over all templates of the target shop. If two
                // target templates share the same Keys, the later one read wins.
                sgShopShips = sgSession.GetEntityListByWhere<Sys_shopShip>("shopId={0}", new object[] { sgShop.Id });
                if (sgShopShips != null && sgShopShips.Count > 0)
                {
                    foreach (Sys_shopShip ssShopShip in sgShopShips)
                    {
                        if (!string.IsNullOrEmpty(ssShopShip.Keys))
                        {
                            dicTbKeysAndSgShopShipId[ssShopShip.Keys] = ssShopShip.Id;
                        }
                    }
                }

                foreach (ToolBox.DbEntity.Sys_shopShip tbShopShip in tbShopShips)
                {
                    // A source template with id 12 whose Keys matches a target template with id 3
                    // gives dicIds[12] = 3. Templates with empty or unmatched Keys are left out.
                    if (!string.IsNullOrEmpty(tbShopShip.Keys) && dicTbKeysAndSgShopShipId.ContainsKey(tbShopShip.Keys))
                    {
                        dicIds[tbShopShip.Id] = dicTbKeysAndSgShopShipId[tbShopShip.Keys];
                    }
                }
            }
            return dicIds;
        }

        /// <summary>
        /// 获取工具箱导入生意管家数据平台分类表
        /// </summary>
        /// <returns></returns>
        private IList<Sp_sysSort> GetTbSpSysSortList(string newItemIds)
        {
            // The IN list is the comma-separated source item ids built in StartImportRenrafen;
            // "5,9" gives itemId in (5,9).
            return Session.GetEntityListByWhere<Sp_sysSort>("itemId in (" + newItemIds + ")", null);
        }

        /// <summary>
        /// 导入平台属性
        /// </summary>
        /// <param name="tbSpSysSortList"></param>
        /// <param name="sgShop"></param>
        /// <param name="dicTbItemIdAndSgItemId"></param>
        private void TransRenrafenSpSysSort(IList<Sp_sysSort> tbSpSysSortList, Sys_shop sgShop, Dictionary<int, int> dicTbItemIdAndSgItemId)
        {

            // Rows whose source item is not in the map are dropped; this happens when that item's
            // insert failed. Itemid is translated and Shopid set to the target shop. The whole
            // list goes in one InsertList call, so an exception while building or inserting loses
            // the whole table, and it is only logged.
            TransRenrafenData.DbEntity.Sp_sysSort newSpSysSort = null;
            List<TransRenrafenData.DbEntity.Sp_sysSort> spSysSortList = new List<TransRenrafenData.DbEntity.Sp_sysSort>();

            try
            {
                for (int i = 0; i < tbSpSysSortList.Count; i++)
                {
                    Sp_sysSort tbSpSysSort = tbSpSysSortList[i];

                    if (dicTbItemIdAndSgItemId.ContainsKey(tbSpSysSort.Itemid))
                    {
                        newSpSysSort = new TransRenrafenData.DbEntity.Sp_sysSort();
                        // A row of source item 5 with the map {5→101} is stored against target
                        // item 101.
                        newSpSysSort.Itemid = dicTbItemIdAndSgItemId[tbSpSysSort.Itemid];
                        newSpSysSort.Modifytime = tbSpSysSort.Modifytime;
                        newSpSysSort.Shopid = sgShop.Id;
                        newSpSysSort.Sysid = tbSpSysSort.Sysid;
                        newSpSysSort.Syssortid = tbSpSysSort.Syssortid;
                        newSpSysSort.Syssortname = tbSpSysSort.Syssortname;
                        newSpSysSort.Syssortpath = tbSpSysSort.Syssortpath;

                        spSysSortList.Add(newSpSysSort);
                    }
                }

                this.sgSession.InsertList<TransRenrafenData.DbEntity.Sp_sysSort>(spSysSortList);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

        }



        /// <summary>
        /// 导入店铺分类
        /// </summary>
        /// <param name="tbSpShopSortList"></param>
        /// <param name="sgShop"></param>
        /// <param name="dicTbItemIdAndSgItemId"></param>
        /// <param name="dicTbShopSortIdAndSgShopSortId"></param>
        private void TransRenrafenSpShopSort(IList<Sp_shopSort> tbSpShopSortList, Sys_shop sgShop, Dictionary<int, int> dicTbItemIdAndSgItemId, Dictionary<int, int> dicTbShopSortIdAndSgShopSortId)
        {
            // Copies item-to-category links. Itemid is translated through the item map and
            // Shopsortid through the category map built by TransShopSort.
            TransRenrafenData.DbEntity.Sp_shopSort newSpShopSort = null;
            List<TransRenrafenData.DbEntity.Sp_shopSort> spShopSortList = new List<TransRenrafenData.DbEntity.Sp_shopSort>();

            try
            {
                for (int i = 0; i < tbSpShopSortList.Count; i++)
                {
                    Sp_shopSort tbSpShopSort = tbSpShopSortList[i];

                    if (dicTbItemIdAndSgItemId.ContainsKey(tbSpShopSort.Itemid))
                    {
                        newSpShopSort = new TransRenrafenData.DbEntity.Sp_shopSort();
                        newSpShopSort.Itemid = dicTbItemIdAndSgItemId[tbSpShopSort.Itemid];
                        newSpShopSort.Modifytime = tbSpShopSort.Modifytime;
                        newSpShopSort.Shopid = sgShop.Id;
                        newSpShopSort.Shopsort = tbSpShopSort.Shopsort;
                        // A category id found in the map is replaced by its target id. Otherwise
                        // the source id is kept as it is, as happens for a category whose
                        // Keyinshop matched nothing in the target shop.
                        if (dicTbShopSortIdAndSgShopSortId.ContainsKey(tbSpShopSort.Shopsortid))
                        {
                            newSpShopSort.Shopsortid = dicTbShopSortIdAndSgShopSortId[tbSpShopSort.Shopsortid];
                        }
                        else
                        {
                            newSpShopSort.Shopsortid = tbSpShopSort.Shopsortid;
                        }

                        spShopSortList.Add(newSpShopSort);
                    }
                }

                // All links are inserted in one call. A failure is logged and leaves this table
                // without any of the rows.
                this.sgSession.InsertList<TransRenrafenData.DbEntity.Sp_shopSort>(spShopSortList);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

        }

        /// <summary>
        /// 获取工具箱导入生意管家数据店铺分类表
        /// </summary>
        /// <returns></returns>
        private IList<Sp_shopSort> GetTbSpShopSortList(string newItemIds)
        {
            // Same IN-list query on the source shop category links, restricted to the imported
            // items.
            return Session.GetEntityListByWhere<Sp_shopSort>("itemId in (" + newItemIds + ")", null);
        }

        /// <summary>
        /// 导入销售属性
        /// </summary>
        /// <param name="tbSpSellPropertyList"></param>
        /// <param name="sgShop"></param>
        /// <param name="dicTbItemIdAndSgItemId"></param>
        private void TransRenrafenSpSellProperty(IList<Sp_sellProperty> tbSpSellPropertyList, Sys_shop sgShop, Dictionary<int, int> dicTbItemIdAndSgItemId)
        {
            // Copies the sell property rows of imported items. Only Itemid and Shopid are
            // translated; Skuid, Standardproductid, prices and sale dates are copied as they are.
            TransRenrafenData.DbEntity.Sp_sellProperty newSpSellProperty = null;
            List<TransRenrafenData.DbEntity.Sp_sellProperty> spSellPropertyList = new List<TransRenrafenData.DbEntity.Sp_sellProperty>();

            try
            {
                for (int i = 0; i < tbSpSellPropertyList.Count; i++)
                {
                    Sp_sellProperty tbSpSellProperty = tbSpSellPropertyList[i];

                    if (dicTbItemIdAndSgItemId.ContainsKey(tbSpSellProperty.Itemid))
                    {
                        newSpSellProperty = new TransRenrafenData.DbEntity.Sp_sellProperty();
                        newSpSellProperty.Code = tbSpSellProperty.Code;
                        newSpSellProperty.Itemid = dicTbItemIdAndSgItemId[tbSpSellProperty.Itemid];
                        newSpSellProperty.Modifytime = tbSpSellProperty.Modifytime;
                        newSpSellProperty.Name = tbSpSellProperty.Name;
                        newSpSellProperty.Neworold = tbSpSellProperty.Neworold;
                        newSpSellProperty.Nums = tbSpSellProperty.Nums;
                        newSpSellProperty.Price = tbSpSellProperty.Price;
                        newSpSellProperty.Productidtype = tbSpSellProperty.Productidtype;
                        newSpSellProperty.Remark = tbSpSellProperty.Remark;
                        newSpSellProperty.Saleprice = tbSpSellProperty.Saleprice;
                        newSpSellProperty.Salepricebegindate = tbSpSellProperty.Salepricebegindate;
                        newSpSellProperty.Salepriceenddate = tbSpSellProperty.Salepriceenddate;
                        newSpSellProperty.Sellproinfos = tbSpSellProperty.Sellproinfos;
                        newSpSellProperty.Shopid = sgShop.Id;
                        newSpSellProperty.Standardproductid = tbSpSellProperty.Standardproductid;
                        newSpSellProperty.State = tbSpSellProperty.State;
                        newSpSellProperty.Sysid = tbSpSellProperty.Sysid;
                        newSpSellProperty.Saleattr = tbSpSellProperty.Saleattr;
                        newSpSellProperty.Skuid = tbSpSellProperty.Skuid;
                        spSellPropertyList.Add(newSpSellProperty);
                    }
                }

                // One batch insert per call, so a single failing row means none of the rows are
                // kept. The failure is logged.
                this.sgSession.InsertList<TransRenrafenData.DbEntity.Sp_sellProperty>(spSellPropertyList);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

        }

        /// <summary>
        /// 获取工具箱导入生意管家数据转移销售属性表
        /// </summary>
        /// <returns></returns>
        private IList<Sp_sellProperty> GetTbSpSellPropertyList(string newItemIds)
        {
            // Reads the source sell property rows for the listed source item ids.
            return Session.GetEntityListByWhere<Sp_sellProperty>("itemId in (" + newItemIds + ")", null);
        }

        /// <summary>
        /// 获取工具箱导入生意管家数据属性表
        /// </summary>
        /// <returns></returns>
        private IList<Sp_property> GetTbSpPropertyList(string newItemIds)
        {
            // Reads the source property rows for the listed source item ids.
            return Session.GetEntityListByWhere<Sp_property>("itemId in (" + newItemIds + ")", null);
        }

        /// <summary>
        /// 导入属性
        /// </summary>
        /// <param name="tbSpPropeertyList"></param>
        /// <param name="sgShop"></param>
        private void TransRenrafenSpPropertyList(IList<Sp_property> tbSpPropeertyList, Sys_shop sgShop, Dictionary<int, int> dicTbItemIdAndSgItemId)
        {
            // Copies item property rows. Propertyid and Propertykeys are copied as they are; only
            // Itemid and Shopid change.
            TransRenrafenData.DbEntity.Sp_property newSpProperty = null;
            List<TransRenrafenData.DbEntity.Sp_property> spProperty = new List<TransRenrafenData.DbEntity.Sp_property>();

            try
            {
                for (int i = 0; i < tbSpPropeertyList.Count; i++)
                {
                    Sp_property tbSpProperty = tbSpPropeertyList[i];

                    if (dicTbItemIdAndSgItemId.ContainsKey(tbSpProperty.Itemid))
                    {
                        newSpProperty = new TransRenrafenData.DbEntity.Sp_property();
                        newSpProperty.Issellpro = tbSpProperty.Issellpro;
                        newSpProperty.Itemid = dicTbItemIdAndSgItemId[tbSpProperty.Itemid];
                        newSpProperty.Modifytime = tbSpProperty.Modifytime;
                        newSpProperty.Name = tbSpProperty.Name;
                        newSpProperty.Propertyid = tbSpProperty.Propertyid;
                        newSpProperty.Propertykeys = tbSpProperty.Propertykeys;
                        newSpProperty.Shopid = sgShop.Id;
                        newSpProperty.Sysid = tbSpProperty.Sysid;
                        newSpProperty.Value = tbSpProperty.Value;
                        newSpProperty.Aliasname = tbSpProperty.Aliasname;

                        spProperty.Add(newSpProperty);
                    }
                }

                // Written in one batch; an exception is logged and the table is skipped.
                this.sgSession.InsertList<TransRenrafenData.DbEntity.Sp_property>(spProperty);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 导入图片
        /// </summary>
        private void TransRenrafenSpPictures(IList<Sp_pictures> tbSpPicturesList, Sys_shop sgShop, Dictionary<int, int> dicTbItemIdAndSgItemId)
        {
            // Copies picture rows with Localpath and Url unchanged. The image files themselves are
            // copied by the folder copy at the start of TransRenrafenSpItem.
            TransRenrafenData.DbEntity.Sp_pictures newSpPictures = null;
            List<TransRenrafenData.DbEntity.Sp_pictures> spPictures = new List<TransRenrafenData.DbEntity.Sp_pictures>();

            try
            {
                for (int i = 0; i < tbSpPicturesList.Count; i++)
                {
                    Sp_pictures tbSpPictures = tbSpPicturesList[i];

                    if (dicTbItemIdAndSgItemId.ContainsKey(tbSpPictures.Itemid))
                    {
                        newSpPictures = new TransRenrafenData.DbEntity.Sp_pictures();
                        newSpPictures.Ismodify = tbSpPictures.Ismodify;
                        newSpPictures.Itemid = dicTbItemIdAndSgItemId[tbSpPictures.Itemid];
                        newSpPictures.Keys = tbSpPictures.Keys;
                        newSpPictures.Localpath = tbSpPictures.Localpath;
                        newSpPictures.Picindex = tbSpPictures.Picindex;
                        newSpPictures.Shopid = sgShop.Id;
                        newSpPictures.Url = tbSpPictures.Url;

                        spPictures.Add(newSpPictures);
                    }
                }

                // Written in one batch; an exception is logged and the table is skipped.
                this.sgSession.InsertList<TransRenrafenData.DbEntity.Sp_pictures>(spPictures);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 获取工具箱导入生意管家数据图片表
        /// </summary>
        /// <returns></returns>
        private IList<Sp_pictures> GetTbSpPicturesList(string newItemIds)
        {
            // Reads the source picture rows for the listed source item ids.
            return Session.GetEntityListByWhere<Sp_pictures>("itemId in (" + newItemIds + ")", null);
        }
       
        /// <summary>
        /// 导入描述
        /// </summary>
        /// <param name="tbSpItemContentList"></param>
        /// <param name="sgShop"></param>
        /// <param name="dicTbItemIdAndSgItemId"></param>
        private void TransRenrafenSpItemContent(IList<Sp_itemContent> tbSpItemContentList, Sys_shop sgShop, Dictionary<int, int> dicTbItemIdAndSgItemId)
        {
            // Copies item descriptions with only Itemid translated. Unlike the other tables, no
            // Shopid is assigned here.
            TransRenrafenData.DbEntity.Sp_itemContent newSpItemContent = null;
            List<TransRenrafenData.DbEntity.Sp_itemContent> spItemContent = new List<TransRenrafenData.DbEntity.Sp_itemContent>();

            try
            {
                for (int i = 0; i < tbSpItemContentList.Count; i++)
                {
                    Sp_itemContent tbSpItemContent = tbSpItemContentList[i];

                    if (dicTbItemIdAndSgItemId.ContainsKey(tbSpItemContent.Itemid))
                    {
                        newSpItemContent = new TransRenrafenData.DbEntity.Sp_itemContent();
                        newSpItemContent.Content = tbSpItemContent.Content;
                        newSpItemContent.Faultreason = tbSpItemContent.Faultreason;
                        newSpItemContent.Itemid = dicTbItemIdAndSgItemId[tbSpItemContent.Itemid];
                        newSpItemContent.Modifydate = tbSpItemContent.Modifydate;
                        newSpItemContent.Uploadfailmsg = tbSpItemContent.Uploadfailmsg;

                        spItemContent.Add(newSpItemContent);
                    }
                }

                // Written in one batch; an exception is logged and the table is skipped.
                this.sgSession.InsertList<TransRenrafenData.DbEntity.Sp_itemContent>(spItemContent);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }


        /// <summary>
        /// 获取工具箱导入生意管家数据转移商品描述表
        /// </summary>
        /// <returns></returns>
        private IList<Sp_itemContent> GetTbSpItemContentList(string newItemIds)
        {
            // Reads the source description rows for the listed source item ids.
            return Session.GetEntityListByWhere<Sp_itemContent>("itemId in (" + newItemIds + ")", null);
        }


        /// <summary>
        /// 导入食品安全
        /// </summary>
        /// <param name="tbSpFoodSecurityList"></param>
        /// <param name="sgShop"></param>
        /// <param name="dicTbItemIdAndSgItemId"></param>
        private void TransRenrafenSpFoodSecurity(IList<Sp_foodSecurity> tbSpFoodSecurityList, Sys_shop sgShop, Dictionary<int, int> dicTbItemIdAndSgItemId)
        {
            // Copies food safety rows with only Itemid translated; no Shopid is assigned.
            TransRenrafenData.DbEntity.Sp_foodSecurity newSpFoodSecurity = null;
            List<TransRenrafenData.DbEntity.Sp_foodSecurity> spFoodSecurity = new List<TransRenrafenData.DbEntity.Sp_foodSecurity>();

            try
            {
                for (int i = 0; i < tbSpFoodSecurityList.Count; i++)
                {
                    Sp_foodSecurity tbSpFoodSecurity = tbSpFoodSecurityList[i];

                    // The source Itemid goes through DataConvert.ToInt, both for the lookup and
                    // for the index below, so that it can match the int keys of the item map.
                    if (dicTbItemIdAndSgItemId.ContainsKey(DataConvert.ToInt(tbSpFoodSecurity.Itemid)))
                    {
                        newSpFoodSecurity = new TransRenrafenData.DbEntity.Sp_foodSecurity();
                        newSpFoodSecurity.Contact = tbSpFoodSecurity.Contact;
                        newSpFoodSecurity.Designcode = tbSpFoodSecurity.Designcode;
                        newSpFoodSecurity.Factory = tbSpFoodSecurity.Factory;
                        newSpFoodSecurity.Factorysite = tbSpFoodSecurity.Factorysite;
                        newSpFoodSecurity.Foodadditive = tbSpFoodSecurity.Foodadditive;
                        newSpFoodSecurity.Itemid = dicTbItemIdAndSgItemId[DataConvert.ToInt(tbSpFoodSecurity.Itemid)];
                        newSpFoodSecurity.Mix = tbSpFoodSecurity.Mix;
                        newSpFoodSecurity.Period = tbSpFoodSecurity.Period;
                        newSpFoodSecurity.Planstorage = tbSpFoodSecurity.Planstorage;
                        newSpFoodSecurity.Prdlicenseno = tbSpFoodSecurity.Prdlicenseno;
                        newSpFoodSecurity.Productdateend = tbSpFoodSecurity.Productdateend;
                        newSpFoodSecurity.Productdatestart = tbSpFoodSecurity.Productdatestart;
                        newSpFoodSecurity.Stockdateend = tbSpFoodSecurity.Stockdateend;
                        newSpFoodSecurity.Stockdatestart = tbSpFoodSecurity.Stockdatestart;
                        newSpFoodSecurity.Supplier = tbSpFoodSecurity.Supplier;

                        spFoodSecurity.Add(newSpFoodSecurity);
                    }
                }

                // Written in one batch; an exception is logged and the table is skipped.
                this.sgSession.InsertList<TransRenrafenData.DbEntity.Sp_foodSecurity>(spFoodSecurity);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        /// <summary>
        /// 获取工具箱导入生意管家数据转移食品安全表
        /// </summary>
        /// <returns></returns>
        private IList<Sp_foodSecurity> GetTbSpFoodSecurityList(string newItemIds)
        {
            // Reads the source food safety rows for the listed source item ids.
            return Session.GetEntityListByWhere<Sp_foodSecurity>("itemId in (" + newItemIds + ")", null);
        }

        /// <summary>
        /// 导入自定义属性值
        /// </summary>
        /// <param name="tbSpCustomPropertyValueList"></param>
        /// <param name="sgShop"></param>
        /// <param name="dicTbItemIdAndSgItemId"></param>
        private void TransRenrafenSpCustomPropertyValue(IList<Sp_customPropertyValue> tbSpCustomPropertyValueList, Sys_shop sgShop, Dictionary<int, int> dicTbItemIdAndSgItemId)
        {
            // Copies custom property values with only Itemid translated. Custompropertyid and
            // Custompropertyvalueid keep their source values; they are not rewritten through the
            // custom property rows inserted just before.
            TransRenrafenData.DbEntity.Sp_customPropertyValue newSpCustomPropertyValue = null;
            List<TransRenrafenData.DbEntity.Sp_customPropertyValue> spCustomPropertyValue = new List<TransRenrafenData.DbEntity.Sp_customPropertyValue>();

            try
            {
                for (int i = 0; i < tbSpCustomPropertyValueList.Count; i++)
                {
                    Sp_customPropertyValue tbSpCustomPropertyValue = tbSpCustomPropertyValueList[i];

                    if (dicTbItemIdAndSgItemId.ContainsKey(tbSpCustomPropertyValue.Itemid))
                    {
                        newSpCustomPropertyValue = new TransRenrafenData.DbEntity.Sp_customPropertyValue();
                        newSpCustomPropertyValue.Custompropertyid = tbSpCustomPropertyValue.Custompropertyid;
                        newSpCustomPropertyValue.Custompropertyname = tbSpCustomPropertyValue.Custompropertyname;
                        newSpCustomPropertyValue.Custompropertyvalue = tbSpCustomPropertyValue.Custompropertyvalue;
                        newSpCustomPropertyValue.Itemid = dicTbItemIdAndSgItemId[tbSpCustomPropertyValue.Itemid];
                        newSpCustomPropertyValue.Modifytime = tbSpCustomPropertyValue.Modifytime;
                        newSpCustomPropertyValue.Custompropertyvalueid = tbSpCustomPropertyValue.Custompropertyvalueid;
                        newSpCustomPropertyValue.Custompropertyvaluename = tbSpCustomPropertyValue.Custompropertyvaluename;
                        newSpCustomPropertyValue.Custompropertyaliasname = tbSpCustomPropertyValue.Custompropertyaliasname;
                        newSpCustomPropertyValue.Sysid = tbSpCustomPropertyValue.Sysid;
                        newSpCustomPropertyValue.PicFile = tbSpCustomPropertyValue.PicFile;

                        spCustomPropertyValue.Add(newSpCustomPropertyValue);
                    }
                }

                // Written in one batch; an exception is logged and the table is skipped.
                this.sgSession.InsertList<TransRenrafenData.DbEntity.Sp_customPropertyValue>(spCustomPropertyValue);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

        }

        /// <summary>
        /// 获取工具箱导入生意管家数据转移自定义属性值表
        /// </summary>
        /// <returns></returns>
        private IList<Sp_customPropertyValue> GetTbSpCustomPropertyValueList(string newItemIds)
        {
            // Reads the source custom property value rows for the listed source item ids.
            return Session.GetEntityListByWhere<Sp_customPropertyValue>("itemId in (" + newItemIds + ")", null);
        }

        /// <summary>
        /// 导入自定义属性
        /// </summary>
        /// <param name="tbSpCustomPropertyList"></param>
        /// <param name="sgShop"></param>
        /// <param name="dicTbItemIdAndSgItemId"></param>
        private void TransRenrafenSpCustomProperty(IList<Sp_customProperty> tbSpCustomPropertyList, Sys_shop sgShop, Dictionary<int, int> dicTbItemIdAndSgItemId)
        {
            // Copies custom property rows with name, time and Sysid unchanged and Itemid
            // translated; no Shopid is assigned.
            TransRenrafenData.DbEntity.Sp_customProperty newSpCustomProperty = null;
            List<TransRenrafenData.DbEntity.Sp_customProperty> spCustomProperty = new List<TransRenrafenData.DbEntity.Sp_customProperty>();

            try
            {
                for (int i = 0; i < tbSpCustomPropertyList.Count; i++)
                {
                    Sp_customProperty tbSpCustomProperty = tbSpCustomPropertyList[i];

                    if (dicTbItemIdAndSgItemId.ContainsKey(tbSpCustomProperty.Itemid))
                    {
                        newSpCustomProperty = new TransRenrafenData.DbEntity.Sp_customProperty();
                        newSpCustomProperty.Custompropertyname = tbSpCustomProperty.Custompropertyname;
                        newSpCustomProperty.Itemid = dicTbItemIdAndSgItemId[tbSpCustomProperty.Itemid];
                        newSpCustomProperty.Modifytime = tbSpCustomProperty.Modifytime;
                        newSpCustomProperty.Sysid = tbSpCustomProperty.Sysid;

                        spCustomProperty.Add(newSpCustomProperty);
                    }
                }

                // Written in one batch; an exception is logged and the table is skipped.
                this.sgSession.InsertList<TransRenrafenData.DbEntity.Sp_customProperty>(spCustomProperty);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 获取工具箱导入生意管家数据转移自定义属性表
        /// </summary>
        /// <returns></returns>
        private IList<Sp_customProperty> GetTbSpCustomPropertyList(string newItemIds)
        {
            // Reads the source custom property rows for the listed source item ids.
            return Session.GetEntityListByWhere<Sp_customProperty>("itemId in (" + newItemIds + ")", null);
        }




        /// <summary>
        /// 导入商品
        /// </summary>
        /// <param name="tbSpItemList"></param>
        /// <param name="sgShop"></param>
        /// <returns>转换后的生意管家商品Itemid集合</returns>
        private Dictionary<int, int> TransRenrafenSpItem(IList<Sp_item> tbSpItemList, Sys_shop sgShop, Dictionary<int, int> dicTbShopShipIdAndSgShopShipId, Dictionary<int, int> dicTbShopSortIdAndSgShopSortId)
        {
            // Maps source item id to target item id, containing only items whose insert returned a
            // positive id. Every dependent table relies on this map, so an item missing from it
            // has none of its dependent rows copied.
            Dictionary<int, int> dicItemIds = new Dictionary<int, int>();

            TransRenrafenData.DbEntity.Sp_item newItem = null;
            #region 处理图片包
            // The folder copy runs at most once per call. The first item with a non-empty Photo
            // decides the folder. If RenrafenDbPathStr has no DB segment, the loop runs to the end
            // without copying anything.
            foreach (Sp_item tbitem in tbSpItemList)
            {
                if (!string.IsNullOrEmpty(tbitem.Photo))
                {
                    //图片路径(pic\<目录>\<文件>)的第二段
                    string dirName = tbitem.Photo.Split('\\', '/')[1];
                    // The directory segment to look for, "\DB\" on Windows.
                    string dbDir = Path.DirectorySeparatorChar + "DB" + Path.DirectorySeparatorChar;

                    //数据库路径是工具箱的路径
                    if (this.RenrafenDbPathStr.IndexOf(dbDir) >= 0)
                    {
                        // For the target path "D:\Tool\DB\data.sdf" and a Photo of
                        // "pic\abc\1.jpg", strPath is "D:\Tool". The folder "<base>\pic\abc" is
                        // copied to "D:\Tool\pic\abc". IndexOf finds the first DB segment, so a
                        // path with two of them is cut at the first.
                        string strPath = this.RenrafenDbPathStr.Substring(0, this.RenrafenDbPathStr.IndexOf(dbDir));

                        string targetDir = Path.Combine(Path.Combine(strPath, "pic"), dirName);
                        string sourceDir = Path.Combine(Path.Combine(this.CurrentDirectory, "pic"), dirName);

                        // Overwrites existing files and copies subfolders as well.
                        CopyFiles(sourceDir, targetDir, true, true);

                        // Stops after the first copy, so the folders of later items are not looked
                        // at.
                        break;
                    }
                }
            }
            #endregion

            // One list-operation row is collected per successfully inserted item. The rows are
            // written together after the loop.
            List<Sp_listOperation> sp_listOperationList = new List<Sp_listOperation>();
            Sp_listOperation sp_listOperationEntity = null;

            for (int i = 0, c = tbSpItemList.Count; i < c; i++)
            {
                // Each item has its own try. An item that fails is logged and skipped, leaving it
                // out of the map; the loop carries on with the next one.
                try
                {
                    Sp_item tbItem = tbSpItemList[i];

                    newItem = new TransRenrafenData.DbEntity.Sp_item();
                    newItem.City = tbItem.City;
                    newItem.Cityname = tbItem.Cityname;
                    newItem.Code = tbItem.Code;

                    //创建日期
                    newItem.Crtdate = tbItem.Crtdate;
                    //是否已删除
                    newItem.Del = tbItem.Del;

                    newItem.Delisttime = tbItem.Delisttime;
                    newItem.Detailurl = tbItem.Detailurl;
                    //折扣
                    newItem.Discount = tbItem.Discount;


                    //信息完整度
                    newItem.Integrity = tbItem.Integrity;

                    //是否自动发布
                    newItem.Isautopub = tbItem.Isautopub;
                    //是否修复
                    newItem.Isrepair = tbItem.Isrepair;
                    //是否包退包换
                    newItem.Isreturn = tbItem.Isreturn;
                    //是否阿里巴巴橱窗推荐
                    newItem.Isrmd = tbItem.Isrmd;
                    //是否是阿里巴巴活动商品
                    newItem.Isticket = tbItem.Isticket;
                    //是否是虚拟商品
                    newItem.Isvirtual = tbItem.Isvirtual;

                    newItem.Kcitemid = tbItem.Kcitemid;
                    newItem.Kcitemname = tbItem.Kcitemname;

                    //活动限购
                    newItem.Limitnums = tbItem.Limitnums;

                    newItem.Listtime = tbItem.Listtime;

                    //本地修改时间
                    newItem.Modifydate = tbItem.Modifydate;
                    newItem.Name = tbItem.Name;

                    newItem.Neworold = tbItem.Neworold;
                    //数量
                    newItem.Nums = tbItem.Nums;
                    //在线销售状态  appkey
                    newItem.Onlinekey = tbItem.Onlinekey;
                    //是否上架
                    newItem.Onsell = tbItem.Onsell;
                    //上架日期
                    newItem.Onselldate = tbItem.Onselldate;

                    //上架时间
                    newItem.Onsellhour = tbItem.Onsellhour;
                    newItem.Onsellmin = tbItem.Onsellmin;
                    //操作类型:1 下载，2 上传; 3 生意管家工具箱导入生意管家
                    newItem.Operatetypes = "3";

                    //支持交易方式 保留字段
                    newItem.Paytype = tbItem.Paytype;

                    //图片修改过的
                    newItem.Photomodified = tbItem.Photomodified;
                    //价格
                    newItem.Price = tbItem.Price;

                    //加价幅度
                    newItem.Pricerise = tbItem.Pricerise;

                    //省
                    newItem.Province = tbItem.Province;
                    newItem.Provincename = tbItem.Provincename;
                    //保用期
                    newItem.Repairname = tbItem.Repairname;
                    //出售方式
                    newItem.Selltype = tbItem.Selltype;
                    newItem.Selltypename = tbItem.Selltypename;

                    //快递分摊费用
                    newItem.Shipems = tbItem.Shipems;
                    //快递费用
                    newItem.Shipfast = tbItem.Shipfast;
                    //平邮费用
                    newItem.Shipslow = tbItem.Shipslow;
                    //宝贝所属运费模板id
                    if (dicTbShopShipIdAndSgShopShipId.ContainsKey(tbItem.Shiptplid))
                    {
                        // A template id found in the map becomes the target template id. An
                        // unmapped id is kept as the source value.
                        newItem.Shiptplid = dicTbShopShipIdAndSgShopShipId[tbItem.Shiptplid];
                    }
                    else
                    {
                        newItem.Shiptplid = tbItem.Shiptplid;
                    }
                    //物流-全部方式
                    newItem.Shipway = tbItem.Shipway;

                    //物流方式-可多选(运费承担方式) 
                    newItem.Shipwayname = tbItem.Shipwayname;
                    //生意管家商店ID
                    newItem.Shopid = sgShop.Id;
                    //本地自定义分类id,多个用","分割  如：(31204724,31849179)
                    if (!string.IsNullOrEmpty(tbItem.Shopsortids))
                    {
                        // Rebuilds the category id list through the category map. "40,41" with the
                        // map {40→7} gives ",7,". Ids with no mapping are dropped. If none map,
                        // the field becomes an empty string rather than the source text.
                        string shopSortIds = string.Empty;
                        string[] listShopSortIds = tbItem.Shopsortids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string strShopId in listShopSortIds)
                        {
                            // Each part goes through DataConvert.ToInt before the lookup, so it
                            // has to parse as a number to be found in the map.
                            if (dicTbShopSortIdAndSgShopSortId.ContainsKey(DataConvert.ToInt(strShopId)))
                            {
                                shopSortIds += "," + dicTbShopSortIdAndSgShopSortId[DataConvert.ToInt(strShopId)];
                            }
                        }
                        if (!string.IsNullOrEmpty(shopSortIds))
                        {
                            shopSortIds += ",";
                        }
                        newItem.Shopsortids = shopSortIds;
                    }
                    else
                    {
                        // A null or empty source value is copied unchanged.
                        newItem.Shopsortids = tbItem.Shopsortids;
                    }
                    //该商品所属的自定义分类名称列表
                    newItem.Shopsortnames = tbItem.Shopsortnames;
                    //商品链接
                    newItem.Showurl = tbItem.Showurl;

                    //生意管家账号  
                    newItem.Sszgusername = string.Empty;

                    //商品状态：
                    newItem.State = tbItem.State;
                    //是否已同步商品详情描述
                    newItem.Synchdetail = tbItem.Synchdetail;
                    //同步状态
                    newItem.Synchstate = tbItem.Synchstate;
                    //系统ID
                    newItem.Sysid = tbItem.Sysid;
                    //门票名称
                    newItem.Ticketname = tbItem.Ticketname;
                    //是否使用运费模板
                    newItem.Useshiptpl = tbItem.Useshiptpl;
                    //橱窗有效天数
                    newItem.Validdate = tbItem.Validdate;
                    //重量
                    newItem.Weight = tbItem.Weight;
                    //尺码
                    newItem.Size = tbItem.Size;
                    //库存
                    newItem.Substock = tbItem.Substock;
                    //售后服务
                    newItem.Aftersaleid = tbItem.Aftersaleid;
                    //是否拍拍上新
                    newItem.Ispaipainewstock = tbItem.Ispaipainewstock;           

                    // The entity returned by Insert replaces newItem, and its Id is the target id
                    // recorded in the map.
                    newItem = sgSession.Insert<TransRenrafenData.DbEntity.Sp_item>(newItem);

                    // Only a non-null result with a positive id counts as imported. Any other
                    // result leaves the item out of the map without logging anything.
                    if (newItem != null && newItem.Id > 0)
                    {
                        // If the same source id appears twice, the later target id overwrites the
                        // earlier one, and both target items remain in the database.
                        dicItemIds[tbItem.Id] = newItem.Id;

                        sp_listOperationEntity = new Sp_listOperation();
                        // Each imported target item gets one row with Isupload 0 and Operationtype
                        // 3, the same value as the Operatetypes "3" set on the item.
                        sp_listOperationEntity.Isupload = 0;
                        sp_listOperationEntity.Itemid = newItem.Id;
                        sp_listOperationEntity.Modifytime = DateTime.Now;
                        sp_listOperationEntity.Operationtype = 3;
                        sp_listOperationEntity.Uploadfailmsg = string.Empty;
                        sp_listOperationEntity.Shopid = sgShop.Id;
                        sp_listOperationList.Add(sp_listOperationEntity);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    continue;
                }
            }

            try
            {
                if (sp_listOperationList != null && sp_listOperationList.Count > 0)
                {
                    // If the batch fails, it is only logged. The items stay inserted, and the map
                    // is returned regardless.
                    sgSession.InsertList<Sp_listOperation>(sp_listOperationList);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return dicItemIds;
        }

        /// <summary>
        /// 文件夹复制到另一文件夹，文件夹不存在就新建
        /// </summary>
        /// <param name="sourceDir">源文件夹</param>
        /// <param name="targetDir">目标文件夹</param>
        /// <param name="overWrite">是否覆盖存在文件</param>
        /// <param name="copySubDir">是否覆盖级联操作</param>
        public void CopyFiles(string sourceDir, string targetDir, bool overWrite, bool copySubDir)
        {
            // A missing source folder is not an error: the method returns without creating the
            // target.
            if (!Directory.Exists(sourceDir))
            {
                return;
            }

            // The target folder is created on demand, together with any missing parents.
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }

            // Files are copied one at a time. A file that fails is logged and skipped, so a
            // partial copy can result without any exception reaching the caller.
            foreach (string file in Directory.GetFiles(sourceDir))
            {
                try
                {
                    string filePath = Path.Combine(targetDir, Path.GetFileName(file));

                    if (File.Exists(filePath))
                    {
                        // When overWrite is false, an existing target file is left as it is.
                        if (overWrite)
                        {
                            // Attributes are reset to Normal first, so a read-only target file can
                            // be replaced by the copy.
                            File.SetAttributes(filePath, FileAttributes.Normal);
                            File.Copy(file, filePath, overWrite);
                        }
                    }
                    else
                    {
                        // The target does not exist on this path, so the overwrite flag passed to
                        // File.Copy has no effect.
                        File.Copy(file, filePath, overWrite);
                    }
                    
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }

            // Each subfolder is copied into a folder of the same name under the target, and the
            // recursion copies the whole tree. A failing subfolder is logged and the others still
            // run.
            if (copySubDir)
            {
                foreach (string dirPath in Directory.GetDirectories(sourceDir))
                {
                    try
                    {
                        string subDir = Path.Combine(targetDir, Path.GetFileName(dirPath));

                        if (!Directory.Exists(subDir))
                        {
                            Directory.CreateDirectory(subDir);
                        }
                        // The recursion passes true for copySubDir. This branch is entered only
                        // when copySubDir was already true, so the whole tree is copied.
                        CopyFiles(dirPath, subDir, overWrite, true);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                }
            }
        }

        /// <summary>
        /// 获取工具箱导入生意管家数据转移商品表
        /// </summary>
        /// <returns></returns>
        private IList<Sp_item> GetTbSpItemListByItemIds(string itemIds)
        {
            // The ids come from the Targetitemid values of the transfer records; "5,9" gives id in
            // (5,9) against the source item table.
            return Session.GetEntityListByWhere<Sp_item>("id in (" + itemIds + ")",null);
        }
        #endregion

    }
}
