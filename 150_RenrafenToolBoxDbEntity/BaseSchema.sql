-- Base schema of a new database: every table that the entities of Renrafen.ToolBox.DbEntity
-- and Renrafen.Tool.ComModule.DbEntity name, with the columns their callers use. It runs once,
-- when the database file is created, statement by statement (each ends with ";" at the end of a
-- line). The tools' UpdateDbSql scripts run afterwards as they are: their "create table" and
-- "alter table ... add" statements for tables and columns that already exist here are allowFail.
-- The id of a row is given by the data layer (largest id plus one).

-- amazon_browseNode：亚马逊类目表
CREATE TABLE [amazon_browseNode] (
    [id] int NOT NULL PRIMARY KEY,
    [name] nvarchar(255) NULL,
    [parentId] int NULL,
    [del] int NULL,
    [keys] nvarchar(255) NULL,
    [levels] int NULL,
    [modifytime] datetime NULL,
    [parentkey] nvarchar(255) NULL,
    [path] nvarchar(255) NULL
);

-- gather_keyWord：采集关键词表
CREATE TABLE [gather_keyWord] (
    [id] int NOT NULL PRIMARY KEY,
    [name] nvarchar(255) NULL,
    [del] int NULL,
    [modifytime] datetime NULL,
    [sysId] int NULL
);

-- pic_directory：图片目录表
CREATE TABLE [pic_directory] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [dicrctorydesc] nvarchar(255) NULL,
    [directoryname] nvarchar(255) NULL,
    [parentdirectoryname] nvarchar(255) NULL,
    [parentId] int NULL,
    [sszgusername] nvarchar(255) NULL,
    [userName] nvarchar(255) NULL,
    [renrafenUserName] nvarchar(255) NULL
);

-- snatch_item：云采集商品表
CREATE TABLE [snatch_item] (
    [id] int NOT NULL PRIMARY KEY,
    [createtime] datetime NULL,
    [downloadnum] int NULL,
    [downloadtime] datetime NULL,
    [fromType] int NULL,
    [hasOperate] int NULL,
    [initialStatus] int NULL,
    [isTmall] int NULL,
    [itemOnlineKey] nvarchar(255) NULL,
    [modifytime] datetime NULL,
    [resultcontent] ntext NULL,
    [shopId] nvarchar(255) NULL,
    [shopNick] nvarchar(255) NULL,
    [snatchState] int NULL,
    [snatchType] int NULL,
    [sysid] int NULL,
    [taskID] int NULL,
    [totalPage] int NULL,
    [userName] nvarchar(255) NULL
);

-- snatch_localitem：本地采集商品表
CREATE TABLE [snatch_localitem] (
    [id] int NOT NULL PRIMARY KEY,
    [createtime] datetime NULL,
    [fromType] int NULL,
    [hasoperate] int NULL,
    [initialStatus] int NULL,
    [isTmall] int NULL,
    [itemonlinekey] nvarchar(255) NULL,
    [modifytime] datetime NULL,
    [shopId] nvarchar(255) NULL,
    [shopNick] nvarchar(255) NULL,
    [snatchItemId] int NULL,
    [snatchstate] int NULL,
    [snatchTaskId] int NULL,
    [snatchType] int NULL,
    [sysid] int NULL,
    [totalPage] int NULL,
    [username] nvarchar(255) NULL,
    [taskID] int NULL
);

-- snatch_task：采集任务表
CREATE TABLE [snatch_task] (
    [id] int NOT NULL PRIMARY KEY,
    [createtime] datetime NULL,
    [fromtype] int NULL,
    [fromTypeTrans] int NULL,
    [lastdownloadtime] datetime NULL,
    [modifytime] datetime NULL,
    [nettaskid] int NULL,
    [num] int NULL,
    [sysId] int NULL,
    [taskFinish] int NULL,
    [toolcode] nvarchar(255) NULL,
    [username] nvarchar(255) NULL
);

-- sp_sysSortLog：系统类目使用记录表
CREATE TABLE [sp_sysSortLog] (
    [id] int NOT NULL PRIMARY KEY
);

-- sys_address：地区表
CREATE TABLE [sys_address] (
    [id] int NOT NULL PRIMARY KEY,
    [addrcode] nvarchar(255) NULL,
    [address] nvarchar(255) NULL,
    [del] int NULL,
    [levels] int NULL,
    [modifytime] datetime NULL,
    [orders] int NULL,
    [parent] nvarchar(255) NULL,
    [parentid] int NULL
);

-- sys_addressRel：地区关系表
CREATE TABLE [sys_addressRel] (
    [id] int NOT NULL PRIMARY KEY,
    [addrId] int NULL,
    [del] int NULL,
    [modifytime] datetime NULL,
    [sysAddrId] int NULL
);

-- sys_conditionMap：条件映射表
CREATE TABLE [sys_conditionMap] (
    [id] int NOT NULL PRIMARY KEY,
    [comparetype] int NULL,
    [conditioncode] nvarchar(255) NULL,
    [conditionname] nvarchar(255) NULL,
    [contenttype] int NULL,
    [datatype] int NULL,
    [del] int NULL,
    [enumcode] nvarchar(255) NULL,
    [modifytime] datetime NULL
);

-- sys_customProperty：自定义属性表
CREATE TABLE [sys_customProperty] (
    [id] int NOT NULL PRIMARY KEY,
    [customproperty] nvarchar(255) NULL,
    [del] int NULL,
    [modifytime] datetime NULL,
    [propertyvalue] nvarchar(255) NULL,
    [sysid] int NULL,
    [syspropertyid] int NULL,
    [syspropertyvalueid] int NULL,
    [syssortid] int NULL
);

-- sys_dataOpeType：数据操作类型表
CREATE TABLE [sys_dataOpeType] (
    [id] int NOT NULL PRIMARY KEY,
    [code] nvarchar(255) NULL,
    [contenttype] int NULL,
    [del] int NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [operatetype] int NULL,
    [value] int NULL
);

-- sys_dataUpdateInfo：基础数据更新记录表
CREATE TABLE [sys_dataUpdateInfo] (
    [id] int NOT NULL PRIMARY KEY,
    [dataType] int NULL,
    [tableName] nvarchar(255) NULL,
    [updatetime] datetime NULL
);

-- sys_district：区域表
CREATE TABLE [sys_district] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [district] nvarchar(255) NULL,
    [districtcode] nvarchar(255) NULL,
    [levels] int NULL,
    [modifytime] datetime NULL,
    [orders] int NULL,
    [parent] nvarchar(255) NULL,
    [parentid] int NULL
);

-- sys_districtRel：区域关系表
CREATE TABLE [sys_districtRel] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [modifytime] datetime NULL,
    [sys_district_id] int NULL,
    [sys_sysdistrict_id] int NULL
);

-- sys_downloadPropertyInfo：类目属性下载记录表
CREATE TABLE [sys_downloadPropertyInfo] (
    [id] int NOT NULL PRIMARY KEY,
    [downloadstate] int NULL,
    [latestupdatetime] datetime NULL,
    [modifytime] datetime NULL,
    [sortId] int NULL,
    [sorttype] int NULL,
    [updatestate] int NULL
);

-- sys_elementPropertyType：元素属性类型表
CREATE TABLE [sys_elementPropertyType] (
    [id] int NOT NULL PRIMARY KEY,
    [code] nvarchar(255) NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [types] int NULL
);

-- sys_enumItem：枚举项表
CREATE TABLE [sys_enumItem] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [enumitemname] nvarchar(255) NULL,
    [enumtypecode] nvarchar(255) NULL,
    [issys] bit NULL,
    [modifytime] datetime NULL,
    [remark] nvarchar(255) NULL,
    [sequence] int NULL,
    [value] nvarchar(255) NULL
);

-- sys_enumitemRel：枚举项关系表
CREATE TABLE [sys_enumitemRel] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [enumItemId] int NULL,
    [modifytime] datetime NULL,
    [sysEnumItemId] int NULL
);

-- sys_enumType：枚举类型表
CREATE TABLE [sys_enumType] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [enumtypecode] nvarchar(255) NULL,
    [enumtypename] nvarchar(255) NULL,
    [issys] bit NULL,
    [modifytime] datetime NULL,
    [needrel] bit NULL,
    [remark] nvarchar(255) NULL
);

-- sys_gatherOperate：采集操作表
CREATE TABLE [sys_gatherOperate] (
    [id] int NOT NULL PRIMARY KEY,
    [cssselection] ntext NULL,
    [customerrinfo] ntext NULL,
    [custompos] int NULL,
    [defaultvalue] ntext NULL,
    [del] int NULL,
    [deselementpos] int NULL,
    [finishfollowbrother] int NULL,
    [fixexist] bit NULL,
    [frame] ntext NULL,
    [gatheraccordingindex] bit NULL,
    [gatherfromparent] bit NULL,
    [gatherwithregular] bit NULL,
    [gotootherstep] bit NULL,
    [groupindex] int NULL,
    [indexnum] int NULL,
    [inonetrwithope] int NULL,
    [isexcrs] bit NULL,
    [isfinishwhenerr] bit NULL,
    [isfinishwhensuc] bit NULL,
    [judgecondition] ntext NULL,
    [keycustom] nvarchar(255) NULL,
    [keyinselected] bit NULL,
    [keytype] int NULL,
    [manualchangeopestate] bit NULL,
    [maxcount] int NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [needreplaceevent] bit NULL,
    [needreplacepro] bit NULL,
    [operatecontentid] int NULL,
    [operatetype] int NULL,
    [parentlevels] int NULL,
    [parentopeid] int NULL,
    [pos] int NULL,
    [prefix] nvarchar(255) NULL,
    [property] nvarchar(255) NULL,
    [replaceeventmethod] nvarchar(255) NULL,
    [replaceeventname] nvarchar(255) NULL,
    [replaceproname] nvarchar(255) NULL,
    [replaceprotext] nvarchar(255) NULL,
    [stepid] int NULL,
    [suffix] nvarchar(255) NULL,
    [sysid] int NULL,
    [uploaddatatype] int NULL,
    [waittoexcother] bit NULL
);

-- sys_gatherStep：采集步骤表
CREATE TABLE [sys_gatherStep] (
    [id] int NOT NULL PRIMARY KEY,
    [clearcache] bit NULL,
    [contenttype] int NULL,
    [dataopetype] int NULL,
    [del] int NULL,
    [downloadframes] bit NULL,
    [downloadimage] bit NULL,
    [indexnum] int NULL,
    [ispub] bit NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [opeaftersteploaded] int NULL,
    [overtimedefaultstep] int NULL,
    [parentid] int NULL,
    [parentopeid] int NULL,
    [pubtime] datetime NULL,
    [sysid] int NULL,
    [url] nvarchar(255) NULL,
    [urlfullmatch] bit NULL
);

-- sys_msg：系统消息表
CREATE TABLE [sys_msg] (
    [id] int NOT NULL PRIMARY KEY,
    [content] ntext NULL,
    [crtDate] datetime NULL,
    [isdo] int NULL,
    [isRead] int NULL,
    [isreaddel] int NULL,
    [issenddel] int NULL,
    [receiver] nvarchar(255) NULL,
    [reid] int NULL,
    [sender] nvarchar(255) NULL,
    [sendername] nvarchar(255) NULL,
    [title] nvarchar(255) NULL,
    [sszgusername] nvarchar(255) NULL,
    [createdate] datetime NULL
);

-- sys_msgRead：消息阅读记录表
CREATE TABLE [sys_msgRead] (
    [id] int NOT NULL PRIMARY KEY,
    [msgid] int NULL,
    [readtime] datetime NULL
);

-- sys_operateContent：操作内容表
CREATE TABLE [sys_operateContent] (
    [id] int NOT NULL PRIMARY KEY,
    [addrlevel] int NULL,
    [code] nvarchar(255) NULL,
    [contenttype] int NULL,
    [del] int NULL,
    [districtlevel] int NULL,
    [enumcode] nvarchar(255) NULL,
    [fieldname] nvarchar(255) NULL,
    [isaddr] bit NULL,
    [isdistrict] bit NULL,
    [iskey] bit NULL,
    [isprdproperty] bit NULL,
    [isprdsort] bit NULL,
    [isstate] bit NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [needspecialgather] bit NULL,
    [needspecialope] bit NULL,
    [needsplit] bit NULL,
    [tablename] nvarchar(255) NULL,
    [usescope] int NULL
);

-- sys_pictureCategory：图片空间分类表
CREATE TABLE [sys_pictureCategory] (
    [id] int NOT NULL PRIMARY KEY,
    [categoryid] nvarchar(255) NULL,
    [categoryname] nvarchar(255) NULL,
    [categoryparentid] nvarchar(255) NULL,
    [modifytime] datetime NULL,
    [photospacetype] int NULL,
    [shopId] int NULL
);

-- sys_prdPropertyRel：产品属性与系统属性关系表
CREATE TABLE [sys_prdPropertyRel] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [modifytime] datetime NULL,
    [prdproid] int NULL,
    [sysid] int NULL,
    [sysproid] int NULL,
    [syssortid] int NULL
);

-- sys_productDefaultValue：产品属性默认值表
CREATE TABLE [sys_productDefaultValue] (
    [id] int NOT NULL PRIMARY KEY,
    [defaultvalue] ntext NULL,
    [defaultvaluestr] ntext NULL,
    [del] int NULL,
    [isconfirm] int NULL,
    [modifytime] datetime NULL,
    [prdpropertyid] int NULL,
    [prdpropertyvalue] nvarchar(255) NULL,
    [prdpropertyvalueid] int NULL,
    [propertystr] ntext NULL,
    [sortId] int NULL,
    [sysid] int NULL,
    [ver] int NULL
);

-- sys_propertyChildName：属性子名称表
CREATE TABLE [sys_propertyChildName] (
    [id] int NOT NULL PRIMARY KEY,
    [childName] nvarchar(255) NULL,
    [del] int NULL,
    [modifytime] datetime NULL,
    [proKeyName] nvarchar(255) NULL,
    [proKeyNameId] int NULL
);

-- sys_propertyKeyName：属性关键名表
CREATE TABLE [sys_propertyKeyName] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [keyName] nvarchar(255) NULL,
    [modifytime] datetime NULL
);

-- sys_propertyValueChildName：属性值子名称表
CREATE TABLE [sys_propertyValueChildName] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [modifytime] datetime NULL,
    [proKeyName] nvarchar(255) NULL,
    [proValueKeyNameId] int NULL,
    [valueChildName] nvarchar(255) NULL
);

-- sys_propertyValueKeyName：属性值关键名表
CREATE TABLE [sys_propertyValueKeyName] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [modifytime] datetime NULL,
    [proKeyName] nvarchar(255) NULL,
    [proKeyNameId] int NULL,
    [valueKeyName] nvarchar(255) NULL
);

-- sys_shipCompany：物流公司表
CREATE TABLE [sys_shipCompany] (
    [id] int NOT NULL PRIMARY KEY,
    [code] nvarchar(255) NULL,
    [del] int NULL,
    [kd100CompanyId] nvarchar(255) NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [regMailNo] nvarchar(255) NULL,
    [url] nvarchar(255) NULL
);

-- sys_shipCompanyRel：物流公司关系表
CREATE TABLE [sys_shipCompanyRel] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [modifytime] datetime NULL,
    [shipcompanyid] int NULL,
    [sysshipcompanyid] int NULL
);

-- sys_shipTemplate：快递单模板表
CREATE TABLE [sys_shipTemplate] (
    [id] int NOT NULL PRIMARY KEY,
    [backgroundimage] nvarchar(255) NULL,
    [del] int NULL,
    [height] int NULL,
    [isbase] bit NULL,
    [issystemtemplate] bit NULL,
    [modifytime] datetime NULL,
    [prototypeid] int NULL,
    [shipcompanyid] int NULL,
    [shipcompanyname] nvarchar(255) NULL,
    [width] int NULL
);

-- sys_shipTemplateLable：快递单模板标签表
CREATE TABLE [sys_shipTemplateLable] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [fontbold] bit NULL,
    [fontcharset] int NULL,
    [fontcolorrgb] nvarchar(255) NULL,
    [fontheight] int NULL,
    [fontitalic] bit NULL,
    [fontname] nvarchar(255) NULL,
    [fontstrikeout] bit NULL,
    [fontunderline] bit NULL,
    [isbase] bit NULL,
    [labelsize] nvarchar(255) NULL,
    [location] nvarchar(255) NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [remark] nvarchar(255) NULL,
    [show] bit NULL,
    [sys_shiptemplate_id] int NULL
);

-- sys_shop：店铺表
CREATE TABLE [sys_shop] (
    [id] int NOT NULL PRIMARY KEY,
    [appkey] nvarchar(255) NULL,
    [appsecret] nvarchar(255) NULL,
    [assignstate] int NULL,
    [authcode] nvarchar(255) NULL,
    [autologin] bit NULL,
    [awssecret] nvarchar(255) NULL,
    [credit] int NULL,
    [crtdate] datetime NULL,
    [goodeval] int NULL,
    [isdefault] bit NULL,
    [isDelete] int NULL,
    [istmall] int NULL,
    [modifydate] datetime NULL,
    [name] nvarchar(255) NULL,
    [password] nvarchar(255) NULL,
    [processid] int NULL,
    [processname] nvarchar(255) NULL,
    [remark] nvarchar(255) NULL,
    [shopshowurl] nvarchar(255) NULL,
    [sszgusername] nvarchar(255) NULL,
    [sysId] int NULL,
    [totaleval] int NULL,
    [totalitem] int NULL,
    [useapi] bit NULL,
    [username] nvarchar(255) NULL,
    [renrafenUserName] nvarchar(255) NULL,
    [owner] nvarchar(255) NULL,
    [syshopid] int NULL,
    [shopaccount] int NULL,
    [showname] nvarchar(255) NULL
);

-- sys_shopShip：店铺运费模板表
CREATE TABLE [sys_shopShip] (
    [id] int NOT NULL PRIMARY KEY,
    [crtdate] datetime NULL,
    [keys] nvarchar(255) NULL,
    [modifydate] datetime NULL,
    [name] nvarchar(255) NULL,
    [remark] nvarchar(255) NULL,
    [shopId] int NULL,
    [synchstate] int NULL
);

-- sys_shopSort：店铺分类表
CREATE TABLE [sys_shopSort] (
    [id] int NOT NULL PRIMARY KEY,
    [apikey] nvarchar(255) NULL,
    [crtdate] datetime NULL,
    [isDelete] int NULL,
    [isupload] int NULL,
    [keyinshop] nvarchar(255) NULL,
    [modifydate] datetime NULL,
    [parent] nvarchar(255) NULL,
    [parentId] int NULL,
    [path] nvarchar(255) NULL,
    [shopId] int NULL,
    [sortlevels] int NULL,
    [sortname] nvarchar(255) NULL,
    [synchstate] int NULL,
    [uploadfailmsg] ntext NULL,
    [indexnum] int NULL
);

-- sys_sizeDetail：尺码明细表
CREATE TABLE [sys_sizeDetail] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [groupKey] nvarchar(255) NULL,
    [groupOnlineID] nvarchar(255) NULL,
    [groupType] nvarchar(255) NULL,
    [modifyTime] datetime NULL,
    [sizeName] nvarchar(255) NULL,
    [sizeValue] nvarchar(255) NULL,
    [sysId] int NULL
);

-- sys_sizeGroup：尺码组表
CREATE TABLE [sys_sizeGroup] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [groupKey] nvarchar(255) NULL,
    [groupName] nvarchar(255) NULL,
    [groupOnlineID] nvarchar(255) NULL,
    [groupType] nvarchar(255) NULL,
    [modifyTime] datetime NULL,
    [sysId] int NULL
);

-- sys_sizeGroupType：尺码组类型表
CREATE TABLE [sys_sizeGroupType] (
    [id] int NOT NULL PRIMARY KEY,
    [code] nvarchar(255) NULL,
    [del] int NULL,
    [modifyTime] datetime NULL,
    [name] nvarchar(255) NULL,
    [sysId] int NULL
);

-- sys_sortHtml：类目页面表
CREATE TABLE [sys_sortHtml] (
    [id] int NOT NULL PRIMARY KEY,
    [sortid] int NULL,
    [propertytype] int NULL,
    [isupdate] int NULL
);

-- sys_sysAddress：系统地区表
CREATE TABLE [sys_sysAddress] (
    [id] int NOT NULL PRIMARY KEY,
    [addrCode] nvarchar(255) NULL,
    [address] nvarchar(255) NULL,
    [parentId] int NULL,
    [del] int NULL,
    [isconfirm] bit NULL,
    [levels] int NULL,
    [modifytime] datetime NULL,
    [orders] int NULL,
    [parent] nvarchar(255) NULL,
    [sysid] int NULL,
    [ver] int NULL
);

-- sys_sysConfig：系统配置表
CREATE TABLE [sys_sysConfig] (
    [id] int NOT NULL PRIMARY KEY,
    [configvalue] nvarchar(255) NULL,
    [configKey] nvarchar(255) NULL,
    [createdtime] datetime NULL,
    [del] int NULL,
    [modifytime] datetime NULL,
    [remark] nvarchar(255) NULL,
    [sectionGroup] nvarchar(255) NULL,
    [sectionName] nvarchar(255) NULL
);

-- sys_sysDistrict：系统区域表
CREATE TABLE [sys_sysDistrict] (
    [id] int NOT NULL PRIMARY KEY,
    [district] nvarchar(255) NULL,
    [parent] nvarchar(255) NULL,
    [parentId] int NULL,
    [del] int NULL,
    [districtcode] nvarchar(255) NULL,
    [levels] int NULL,
    [modifytime] datetime NULL,
    [orders] int NULL,
    [sysid] int NULL,
    [ver] int NULL
);

-- sys_sysEnumItem：系统枚举项表
CREATE TABLE [sys_sysEnumItem] (
    [id] int NOT NULL PRIMARY KEY,
    [enumitemname] nvarchar(255) NULL,
    [value] nvarchar(255) NULL,
    [del] int NULL,
    [enumTypeCode] nvarchar(255) NULL,
    [isconfirm] bit NULL,
    [modifytime] datetime NULL,
    [remark] nvarchar(255) NULL,
    [sequence] int NULL,
    [sysid] int NULL,
    [ver] int NULL
);

-- sys_sysInfo：系统（平台）信息表
CREATE TABLE [sys_sysInfo] (
    [id] int NOT NULL PRIMARY KEY,
    [code] nvarchar(255) NULL,
    [name] nvarchar(255) NULL,
    [url] nvarchar(255) NULL,
    [complainurlposted] nvarchar(255) NULL,
    [complainurlreceived] nvarchar(255) NULL,
    [del] int NULL,
    [errloginurl] nvarchar(255) NULL,
    [isnew] int NULL,
    [issys] bit NULL,
    [loginurl] nvarchar(255) NULL,
    [loginurlkey] nvarchar(255) NULL,
    [manageurl] nvarchar(255) NULL,
    [modifytime] datetime NULL,
    [orderproducturl] nvarchar(255) NULL,
    [orderurl] nvarchar(255) NULL,
    [prdurl] nvarchar(255) NULL,
    [remark] nvarchar(255) NULL,
    [sucloginurl] nvarchar(255) NULL
);

-- sys_sys：产品系统表（工具目录的系统列表；sys_name 为 AppConfig Sys/ProductSys，如“客户端”）
CREATE TABLE [sys_sys] (
    [id] int NOT NULL PRIMARY KEY,
    [sys_id] int NULL,
    [sys_name] nvarchar(255) NULL
);

-- sys_sysProperty：系统类目属性表
CREATE TABLE [sys_sysProperty] (
    [id] int NOT NULL PRIMARY KEY,
    [allownull] bit NULL,
    [cssselection] ntext NULL,
    [issellpro] bit NULL,
    [keys] nvarchar(255) NULL,
    [levels] int NULL,
    [name] nvarchar(255) NULL,
    [parentid] int NULL,
    [parentname] nvarchar(255) NULL,
    [parentpropertyvalue] nvarchar(255) NULL,
    [parentprovalueid] int NULL,
    [sortid] int NULL,
    [sysid] int NULL,
    [valuetype] int NULL,
    [del] int NULL,
    [hint] nvarchar(255) NULL,
    [isAllowalias] int NULL,
    [iscolorprop] int NULL,
    [isconfirm] bit NULL,
    [isnew] int NULL,
    [maxlength] int NULL,
    [maxnum] int NULL,
    [modifytime] datetime NULL,
    [parentlevel] int NULL,
    [pattern] nvarchar(255) NULL,
    [propertytype] int NULL,
    [ver] int NULL
);

-- sys_sysPropertyValue：系统类目属性值表
CREATE TABLE [sys_sysPropertyValue] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [haschildproperty] bit NULL,
    [name] nvarchar(255) NULL,
    [propertyid] int NULL,
    [sortid] int NULL,
    [sysid] int NULL,
    [value] nvarchar(255) NULL,
    [modifytime] datetime NULL,
    [parentprovalueid] int NULL
);

-- sys_sysShipCompany：系统物流公司表
CREATE TABLE [sys_sysShipCompany] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [sysid] int NULL,
    [value] nvarchar(255) NULL
);

-- sys_sysSort：系统类目表
CREATE TABLE [sys_sysSort] (
    [id] int NOT NULL PRIMARY KEY,
    [isNewSellPro] bit NULL,
    [keys] nvarchar(255) NULL,
    [name] nvarchar(255) NULL,
    [parentid] int NULL,
    [parentKey] nvarchar(255) NULL,
    [levels] int NULL,
    [path] nvarchar(255) NULL,
    [sizeGroupType] nvarchar(255) NULL,
    [sysId] int NULL,
    [del] int NULL,
    [modifytime] datetime NULL,
    [isdelete] int NULL,
    [isbbs] int NULL,
    [sorttype] int NULL,
    [description] nvarchar(255) NULL,
    [indexnum] int NULL
);

-- sys_uploadOperate：上传操作表
CREATE TABLE [sys_uploadOperate] (
    [id] int NOT NULL PRIMARY KEY,
    [cssselection] ntext NULL,
    [customerrinfo] ntext NULL,
    [custompos] int NULL,
    [defaultvalue] ntext NULL,
    [del] int NULL,
    [deselementpos] int NULL,
    [finishfollowbrother] int NULL,
    [fixexist] bit NULL,
    [frame] ntext NULL,
    [gatheraccordingindex] bit NULL,
    [gatherfromparent] bit NULL,
    [gatherwithregular] bit NULL,
    [gotootherstep] bit NULL,
    [groupindex] int NULL,
    [indexnum] int NULL,
    [inonetrwithope] int NULL,
    [isexcrs] bit NULL,
    [isfinishwhenerr] bit NULL,
    [isfinishwhensuc] bit NULL,
    [judgecondition] ntext NULL,
    [keycustom] nvarchar(255) NULL,
    [keyinselected] bit NULL,
    [keytype] int NULL,
    [manualchangeopestate] bit NULL,
    [maxcount] int NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [needreplaceevent] bit NULL,
    [needreplacepro] bit NULL,
    [operatecontentid] int NULL,
    [operatetype] int NULL,
    [parentlevels] int NULL,
    [parentopeid] int NULL,
    [pos] int NULL,
    [prefix] nvarchar(255) NULL,
    [property] nvarchar(255) NULL,
    [replaceeventmethod] nvarchar(255) NULL,
    [replaceeventname] nvarchar(255) NULL,
    [replaceproname] nvarchar(255) NULL,
    [replaceprotext] nvarchar(255) NULL,
    [stepid] int NULL,
    [suffix] nvarchar(255) NULL,
    [sysid] int NULL,
    [uploaddatatype] int NULL,
    [waittoexcother] bit NULL
);

-- sys_uploadStep：上传步骤表
CREATE TABLE [sys_uploadStep] (
    [id] int NOT NULL PRIMARY KEY,
    [clearcache] bit NULL,
    [contenttype] int NULL,
    [dataopetype] int NULL,
    [del] int NULL,
    [downloadframes] bit NULL,
    [downloadimage] bit NULL,
    [indexnum] int NULL,
    [isend] bit NULL,
    [ispub] bit NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [opeaftersteploaded] int NULL,
    [overtimedefaultstep] int NULL,
    [parentid] int NULL,
    [parentopeid] int NULL,
    [pubtime] datetime NULL,
    [sysid] int NULL,
    [url] nvarchar(255) NULL,
    [urlfullmatch] bit NULL
);

-- sys_user：登录用户表
CREATE TABLE [sys_user] (
    [id] int NOT NULL PRIMARY KEY,
    [latestLoginTime] datetime NULL,
    [password] nvarchar(255) NULL,
    [rememberpwd] bit NULL,
    [userName] nvarchar(255) NULL
);

-- sys_userConfig：用户配置表
CREATE TABLE [sys_userConfig] (
    [id] int NOT NULL PRIMARY KEY,
    [configKey] nvarchar(255) NULL,
    [configvalue] nvarchar(255) NULL,
    [sectionGroup] nvarchar(255) NULL,
    [sectionName] nvarchar(255) NULL,
    [sszgusername] nvarchar(255) NULL,
    [renrafenUserName] nvarchar(255) NULL
);

-- sys_userPropertyNameRel：用户属性名对应表
CREATE TABLE [sys_userPropertyNameRel] (
    [id] int NOT NULL PRIMARY KEY,
    [providerSortName] nvarchar(255) NULL,
    [providerPropertyName] nvarchar(255) NULL,
    [toolboxPropertyName] nvarchar(255) NULL,
    [toolboxPropertyValue] nvarchar(255) NULL
);

-- sys_userSortRel：用户类目对应关系表
CREATE TABLE [sys_userSortRel] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [modifytime] datetime NULL,
    [sortid1] int NULL,
    [sortid2] int NULL
);

-- tool_files：工具文件表
CREATE TABLE [tool_files] (
    [id] int NOT NULL PRIMARY KEY,
    [toolCode] nvarchar(255) NULL,
    [tool_code] nvarchar(255) NULL
);

-- tool_latestUse：最近使用工具表
CREATE TABLE [tool_latestUse] (
    [id] int NOT NULL PRIMARY KEY,
    [latestUseTime] datetime NULL,
    [sszgusername] nvarchar(255) NULL,
    [toolcode] nvarchar(255) NULL,
    [userName] nvarchar(255) NULL,
    [renrafenUserName] nvarchar(255) NULL,
    [tool_code] nvarchar(255) NULL,
    [userId] int NULL,
    [createTime] datetime NULL
);

-- tool_Often：常用工具表
CREATE TABLE [tool_Often] (
    [id] int NOT NULL PRIMARY KEY,
    [indexnum] int NULL,
    [modifytime] datetime NULL,
    [setbyuser] bit NULL,
    [sszgusername] nvarchar(255) NULL,
    [toolCode] nvarchar(255) NULL,
    [renrafenUserName] nvarchar(255) NULL,
    [tool_code] nvarchar(255) NULL
);

-- tool_productsInfo：工具产品信息表
CREATE TABLE [tool_productsInfo] (
    [id] int NOT NULL PRIMARY KEY,
    [chargemode] nvarchar(255) NULL,
    [code] nvarchar(255) NULL,
    [company] nvarchar(255) NULL,
    [del] int NULL,
    [description] ntext NULL,
    [indexUrl] nvarchar(255) NULL,
    [isPub] bit NULL,
    [isrecommend] bit NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [newver] nvarchar(255) NULL,
    [pic] image NULL,
    [pubTime] datetime NULL,
    [summary] ntext NULL,
    [types] int NULL,
    [useCount] int NULL,
    [pubScope] int NULL,
    [sys_id] int NULL,
    [sys_name] nvarchar(255) NULL,
    [status] nvarchar(255) NULL,
    [sign] nvarchar(255) NULL,
    [is_try] int NULL,
    [is_loss_sale] int NULL,
    [is_clear] int NULL,
    [is_clear_to_night] int NULL,
    [sort_id] int NULL,
    [title] nvarchar(255) NULL,
    [remark] nvarchar(255) NULL
);

-- tool_productSort：工具产品分类关系表
CREATE TABLE [tool_productSort] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [modifytime] datetime NULL,
    [productCode] nvarchar(255) NULL,
    [sortCode] nvarchar(255) NULL,
    [tool_code] nvarchar(255) NULL,
    [tool_sortid] int NULL
);

-- tool_rel：工具关系表
CREATE TABLE [tool_rel] (
    [id] int NOT NULL PRIMARY KEY,
    [modifytime] datetime NULL,
    [reltoolcode] nvarchar(255) NULL,
    [toolCode] nvarchar(255) NULL,
    [tool_code] nvarchar(255) NULL,
    [parenttoolcode] nvarchar(255) NULL
);

-- tool_sort：工具分类表
CREATE TABLE [tool_sort] (
    [id] int NOT NULL PRIMARY KEY,
    [code] nvarchar(255) NULL,
    [del] int NULL,
    [levels] int NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [parentCode] nvarchar(255) NULL,
    [parentid] int NULL,
    [main_sort] nvarchar(255) NULL,
    [sort] nvarchar(255) NULL
);

-- tool_SysInfo：工具支持的系统表
CREATE TABLE [tool_SysInfo] (
    [id] int NOT NULL PRIMARY KEY,
    [modifytime] datetime NULL,
    [sysId] int NULL,
    [toolCode] nvarchar(255) NULL,
    [toolname] nvarchar(255) NULL,
    [tool_code] nvarchar(255) NULL
);

-- tool_useHistory：工具使用记录表
CREATE TABLE [tool_useHistory] (
    [id] int NOT NULL PRIMARY KEY,
    [toolCode] nvarchar(255) NULL,
    [tool_code] nvarchar(255) NULL
);

-- tool_version：工具版本表
CREATE TABLE [tool_version] (
    [id] int NOT NULL PRIMARY KEY,
    [curver] nvarchar(255) NULL,
    [lastver] nvarchar(255) NULL,
    [modifytime] datetime NULL,
    [toolCode] nvarchar(255) NULL,
    [tool_code] nvarchar(255) NULL
);

-- user_keyWord：用户屏蔽词表
CREATE TABLE [user_keyWord] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [modifyTime] datetime NULL,
    [name] nvarchar(255) NULL,
    [selected] bit NULL,
    [sysId] int NULL
);

-- historydata：下载历史表
CREATE TABLE [historydata] (
    [id] int NOT NULL PRIMARY KEY,
    [detailUrl] nvarchar(255) NULL,
    [itemcode] nvarchar(255) NULL,
    [itemname] nvarchar(255) NULL,
    [modifytime] datetime NULL,
    [onlinekey] nvarchar(255) NULL,
    [sszgusername] nvarchar(255) NULL,
    [sysid] int NULL,
    [renrafenUserName] nvarchar(100) NULL
);

-- qq_precedence：QQ网购类目优先表
CREATE TABLE [qq_precedence] (
    [id] int NOT NULL PRIMARY KEY,
    [sortname] nvarchar(255) NULL,
    [sortpath] nvarchar(255) NULL,
    [syssortid] int NULL,
    [shopId] int NULL
);

-- operationData：向导的操作步骤（091 ComModule.CommOperate：每个用户保存最后一步，工具再次打开时继续）
CREATE TABLE [operationData] (
    [id] int NOT NULL PRIMARY KEY,
    [Option] int NULL,
    [shopId] int NULL,
    [shopName] nvarchar(255) NULL,
    [sysId] int NULL,
    [RenrafenUserName] nvarchar(255) NULL,
    [ModifyTime] datetime NULL,
    [action] int NULL,
    [filepath] nvarchar(255) NULL,
    [photopath] nvarchar(255) NULL,
    [exportsuccesscnt] int NULL,
    [sourcefilerecordcnt] int NULL
);

-- sp_alibabaItem：阿里巴巴产品信息表
CREATE TABLE [sp_alibabaItem] (
    [id] int NOT NULL PRIMARY KEY,
    [amount] int NULL,
    [amountonsale] int NULL,
    [freighttemplateid] int NULL,
    [isOfferSupportOnlineTrade] bit NULL,
    [isPicAuthOffer] bit NULL,
    [isPriceAuthOffer] bit NULL,
    [isProcessingOffer] bit NULL,
    [isSkuOffer] bit NULL,
    [isSkuTradeSupported] bit NULL,
    [isSupportMix] bit NULL,
    [itemId] int NULL,
    [offerId] bigint NULL,
    [postcategryid] int NULL,
    [priceRanges] ntext NULL,
    [productFeatureList] ntext NULL,
    [productUnitWeight] bigint NULL,
    [sendGoodsId] int NULL,
    [skuArray] ntext NULL,
    [subject] nvarchar(255) NULL,
    [termofferprocess] int NULL,
    [unitprice] decimal(18,2) NULL
);

-- sp_customProperty：产品自定义属性表
CREATE TABLE [sp_customProperty] (
    [id] int NOT NULL PRIMARY KEY,
    [allowPic] int NULL,
    [customPropertyName] nvarchar(255) NULL,
    [itemId] int NULL,
    [modifytime] datetime NULL,
    [sysid] int NULL
);

-- sp_customPropertyValue：产品自定义属性值表
CREATE TABLE [sp_customPropertyValue] (
    [id] int NOT NULL PRIMARY KEY,
    [customPropertyAliasName] nvarchar(255) NULL,
    [customPropertyId] int NULL,
    [customPropertyName] nvarchar(255) NULL,
    [customPropertyValue] nvarchar(255) NULL,
    [customPropertyValueId] nvarchar(255) NULL,
    [custompropertyvaluename] nvarchar(255) NULL,
    [itemId] int NULL,
    [modifytime] datetime NULL,
    [picFile] nvarchar(255) NULL,
    [sysId] int NULL
);

-- sp_foodSecurity：产品食品安全信息表
CREATE TABLE [sp_foodSecurity] (
    [id] int NOT NULL PRIMARY KEY,
    [contact] nvarchar(255) NULL,
    [designCode] nvarchar(255) NULL,
    [factory] nvarchar(255) NULL,
    [factorySite] nvarchar(255) NULL,
    [foodAdditive] nvarchar(255) NULL,
    [healthProductNo] nvarchar(255) NULL,
    [itemId] int NULL,
    [mix] nvarchar(255) NULL,
    [period] nvarchar(255) NULL,
    [planStorage] nvarchar(255) NULL,
    [prdLicenseNo] nvarchar(255) NULL,
    [productDateEnd] datetime NULL,
    [productDateStart] datetime NULL,
    [stockDateEnd] datetime NULL,
    [stockDateStart] datetime NULL,
    [supplier] nvarchar(255) NULL
);

-- sp_item：产品表
CREATE TABLE [sp_item] (
    [id] int NOT NULL PRIMARY KEY,
    [afterSaleId] int NULL,
    [barcode] nvarchar(255) NULL,
    [city] nvarchar(255) NULL,
    [cityname] nvarchar(255) NULL,
    [code] nvarchar(255) NULL,
    [crtdate] datetime NULL,
    [del] int NULL,
    [delisttime] datetime NULL,
    [detailurl] nvarchar(255) NULL,
    [discount] nvarchar(255) NULL,
    [integrity] int NULL,
    [isautopub] nvarchar(255) NULL,
    [isPaipaiNewStock] int NULL,
    [isrepair] nvarchar(255) NULL,
    [isreturn] nvarchar(255) NULL,
    [isrmd] nvarchar(255) NULL,
    [isticket] nvarchar(255) NULL,
    [isvirtual] nvarchar(255) NULL,
    [kcitemid] int NULL,
    [kcitemname] nvarchar(255) NULL,
    [limitnums] int NULL,
    [listtime] datetime NULL,
    [modifydate] datetime NULL,
    [name] nvarchar(255) NULL,
    [neworold] nvarchar(255) NULL,
    [nums] int NULL,
    [onlinekey] nvarchar(255) NULL,
    [onsell] nvarchar(255) NULL,
    [onselldate] datetime NULL,
    [onsellhour] nvarchar(255) NULL,
    [onsellmin] nvarchar(255) NULL,
    [operatetypes] nvarchar(255) NULL,
    [paytype] nvarchar(255) NULL,
    [photo] ntext NULL,
    [photomodified] int NULL,
    [price] decimal(18,2) NULL,
    [pricerise] decimal(18,2) NULL,
    [province] nvarchar(255) NULL,
    [provincename] nvarchar(255) NULL,
    [repairname] nvarchar(255) NULL,
    [sellPoint] nvarchar(255) NULL,
    [selltype] nvarchar(255) NULL,
    [selltypename] nvarchar(255) NULL,
    [shipems] decimal(18,2) NULL,
    [shipfast] decimal(18,2) NULL,
    [shipslow] decimal(18,2) NULL,
    [shiptplid] int NULL,
    [shipway] nvarchar(255) NULL,
    [shipwayname] nvarchar(255) NULL,
    [shopid] int NULL,
    [shopsortids] nvarchar(255) NULL,
    [shopsortnames] nvarchar(255) NULL,
    [showurl] nvarchar(255) NULL,
    [size] nvarchar(255) NULL,
    [sszgusername] nvarchar(255) NULL,
    [state] int NULL,
    [subStock] int NULL,
    [synchdetail] int NULL,
    [synchstate] int NULL,
    [sysId] int NULL,
    [ticketname] nvarchar(255) NULL,
    [useshiptpl] nvarchar(255) NULL,
    [validdate] nvarchar(255) NULL,
    [weight] decimal(18,2) NULL,
    [renrafenUserName] nvarchar(255) NULL,
    [targetItemId] int NULL
);

-- sp_itemContent：产品描述表
CREATE TABLE [sp_itemContent] (
    [id] int NOT NULL PRIMARY KEY,
    [content] ntext NULL,
    [faultreason] ntext NULL,
    [itemId] int NULL,
    [modifydate] datetime NULL,
    [uploadfailmsg] ntext NULL,
    [wirelessdesc] ntext NULL
);

-- sp_pictures：产品图片表
CREATE TABLE [sp_pictures] (
    [id] int NOT NULL PRIMARY KEY,
    [ismodify] int NULL,
    [itemId] int NULL,
    [keys] nvarchar(255) NULL,
    [localpath] nvarchar(255) NULL,
    [picIndex] int NULL,
    [shopid] int NULL,
    [url] nvarchar(255) NULL,
    [renrafenUserName] nvarchar(255) NULL
);

-- sp_picturesCache：图片搬家缓存表（微店工具：原图片地址、本地路径、搬家后的地址）
CREATE TABLE [sp_picturesCache] (
    [id] int NOT NULL PRIMARY KEY,
    [sourceUrl] nvarchar(255) NULL,
    [localPath] nvarchar(255) NULL,
    [targetUrl] nvarchar(255) NULL,
    [modifytime] datetime NULL
);

-- sp_property：产品属性表
CREATE TABLE [sp_property] (
    [id] int NOT NULL PRIMARY KEY,
    [aliasname] nvarchar(255) NULL,
    [isSellPro] int NULL,
    [itemId] int NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [picUrl] nvarchar(255) NULL,
    [propertyId] int NULL,
    [propertykeys] nvarchar(255) NULL,
    [shopid] int NULL,
    [sysId] int NULL,
    [url] nvarchar(255) NULL,
    [value] nvarchar(255) NULL,
    [renrafenUserName] nvarchar(255) NULL
);

-- sp_sellProperty：产品销售属性（库存）表
CREATE TABLE [sp_sellProperty] (
    [id] int NOT NULL PRIMARY KEY,
    [barcode] nvarchar(255) NULL,
    [code] nvarchar(255) NULL,
    [itemId] int NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [neworold] nvarchar(255) NULL,
    [nums] int NULL,
    [price] decimal(18,2) NULL,
    [productidtype] nvarchar(255) NULL,
    [remark] nvarchar(255) NULL,
    [saleAttr] nvarchar(255) NULL,
    [saleprice] decimal(18,2) NULL,
    [salepricebegindate] datetime NULL,
    [salepriceenddate] datetime NULL,
    [sellProInfos] ntext NULL,
    [shopid] int NULL,
    [skuId] nvarchar(255) NULL,
    [standardproductid] nvarchar(255) NULL,
    [state] int NULL,
    [sysId] int NULL,
    [renrafenUserName] nvarchar(255) NULL
);

-- sp_shopSort：产品店铺分类表
CREATE TABLE [sp_shopSort] (
    [id] int NOT NULL PRIMARY KEY,
    [itemId] int NULL,
    [modifytime] datetime NULL,
    [shopid] int NULL,
    [shopsort] nvarchar(255) NULL,
    [shopsortid] int NULL,
    [renrafenUserName] nvarchar(255) NULL
);

-- sp_sysSort：产品系统类目表
CREATE TABLE [sp_sysSort] (
    [id] int NOT NULL PRIMARY KEY,
    [itemId] int NULL,
    [modifytime] datetime NULL,
    [shopid] int NULL,
    [sysId] int NULL,
    [sysSortId] int NULL,
    [syssortname] nvarchar(255) NULL,
    [syssortpath] nvarchar(255) NULL,
    [renrafenUserName] nvarchar(255) NULL
);

-- sp_transferRecord：产品转移记录表
CREATE TABLE [sp_transferRecord] (
    [id] int NOT NULL PRIMARY KEY,
    [integrity] int NULL,
    [modifyinfo] ntext NULL,
    [modifytime] datetime NULL,
    [renrafenUserName] nvarchar(255) NULL,
    [sourceItemId] int NULL,
    [sourceItemName] nvarchar(255) NULL,
    [sourceitemshowurl] nvarchar(255) NULL,
    [sourcesortid] int NULL,
    [sourcesortname] nvarchar(255) NULL,
    [targetItemId] int NULL,
    [targetshopid] int NULL,
    [targetshopsortid] int NULL,
    [targetShopSortName] nvarchar(255) NULL,
    [targetSortId] int NULL,
    [targetsortname] nvarchar(255) NULL,
    [targetsysId] int NULL,
    [transDetailType] int NULL,
    [sszgusername] nvarchar(255) NULL
);

-- sp_uploadTask：上传任务表
CREATE TABLE [sp_uploadTask] (
    [id] int NOT NULL PRIMARY KEY
);

-- sp_uploadTaskDetail：上传任务明细表
CREATE TABLE [sp_uploadTaskDetail] (
    [id] int NOT NULL PRIMARY KEY,
    [del] int NULL,
    [modifytime] datetime NULL,
    [onlineKey] nvarchar(255) NULL,
    [shopid] int NULL,
    [shopname] nvarchar(255) NULL,
    [sszgusername] nvarchar(255) NULL,
    [sysId] int NULL,
    [uploadEntityId] int NULL,
    [uploadentityname] nvarchar(255) NULL,
    [uploadfailmsg] ntext NULL,
    [uploadState] int NULL,
    [uploadtype] int NULL,
    [uploadtypename] nvarchar(255) NULL,
    [renrafenUserName] nvarchar(255) NULL
);

-- sp_waitDownloadItem：待下载产品表
CREATE TABLE [sp_waitDownloadItem] (
    [id] int NOT NULL PRIMARY KEY,
    [detailurl] nvarchar(255) NULL,
    [downloadfailmsg] ntext NULL,
    [downloadstate] int NULL,
    [modifytime] datetime NULL,
    [name] nvarchar(255) NULL,
    [onlineKey] nvarchar(255) NULL,
    [sszgusername] nvarchar(255) NULL,
    [sysid] int NULL,
    [renrafenUserName] nvarchar(255) NULL,
    [taskId] int NULL
);

-- userSetData：用户设置数据表
CREATE TABLE [userSetData] (
    [id] int NOT NULL PRIMARY KEY,
    [sysId] int NULL,
    [typeId] int NULL,
    [renrafenUserName] nvarchar(255) NULL,
    [name] nvarchar(100) NULL,
    [modifytime] datetime NULL
);

-- The Print tool (114 Renrafen.Tool.Print.DbEntity) keeps its data in the main database and ships no
-- script for it (its UpdateDbSql is empty): its five tables are here.

-- dy_order：快递单（订单明细数据）
CREATE TABLE [dy_order] (
    [id] int NOT NULL PRIMARY KEY,
    [sendername] nvarchar(255) NULL,
    [sendertel] nvarchar(255) NULL,
    [sendercompanyname] nvarchar(255) NULL,
    [senderaddress] nvarchar(255) NULL,
    [senderpostcode] nvarchar(255) NULL,
    [receivername] nvarchar(255) NULL,
    [receivertel] nvarchar(255) NULL,
    [receiverarea] nvarchar(255) NULL,
    [receiveraddress] nvarchar(255) NULL,
    [receiverpostcode] nvarchar(255) NULL,
    [productname] ntext NULL,
    [orderprice] decimal(18,2) NULL,
    [productcount] int NULL,
    [abbreviation] ntext NULL,
    [sellpro] ntext NULL,
    [ordercode] nvarchar(255) NULL,
    [collectmoney] decimal(18,2) NULL,
    [codcode] nvarchar(255) NULL,
    [userdefine] ntext NULL,
    [state] int NULL,
    [expresstemplateid] int NULL,
    [waybillid] nvarchar(255) NULL,
    [modifytime] datetime NULL,
    [printtime] datetime NULL,
    [AddState] bit NULL
);

-- dy_receiver：发件人
CREATE TABLE [dy_receiver] (
    [id] int NOT NULL PRIMARY KEY,
    [isdefalut] bit NULL,
    [province] nvarchar(255) NULL,
    [city] nvarchar(255) NULL,
    [area] nvarchar(255) NULL,
    [sendername] nvarchar(255) NULL,
    [sendertel] nvarchar(255) NULL,
    [senderTel2] nvarchar(255) NULL,
    [sendercompanyname] nvarchar(255) NULL,
    [senderaddress] nvarchar(255) NULL,
    [senderpostcode] nvarchar(255) NULL,
    [userdefine] ntext NULL
);

-- dy_Template：快递单模板
CREATE TABLE [dy_Template] (
    [id] int NOT NULL PRIMARY KEY,
    [templatename] nvarchar(255) NULL,
    [shipcompanyid] int NULL,
    [shipcompanycode] nvarchar(255) NULL,
    [width] int NULL,
    [height] int NULL,
    [horizontaloff] int NULL,
    [verticaloff] int NULL,
    [isformula] bit NULL,
    [imagepath] nvarchar(255) NULL,
    [cnprintencryptionstring] ntext NULL,
    [moditytime] datetime NULL,
    [isSystemTemplate] bit NULL
);

-- dy_PrintItem：快递单打印项
CREATE TABLE [dy_PrintItem] (
    [id] int NOT NULL PRIMARY KEY,
    [itemname] nvarchar(255) NULL,
    [itemcode] nvarchar(255) NULL
);

-- dy_dataItem：快递单模板勾选的订单打印项
CREATE TABLE [dy_dataItem] (
    [id] int NOT NULL PRIMARY KEY,
    [templateid] int NULL,
    [dataitemid] int NULL,
    [itemcode] nvarchar(255) NULL
);

-- sys_shop：店铺的工具箱账号有两个列名，新代码写 sszgusername，旧代码与登录时的店铺同步按 renrafenUserName 查；
-- 新增一行时没有给 renrafenUserName 就取 sszgusername，两种查法找到的是同一批店铺
CREATE TRIGGER [sys_shop_renrafenUserName] AFTER INSERT ON [sys_shop] WHEN NEW.[renrafenUserName] IS NULL
BEGIN
    UPDATE [sys_shop] SET [renrafenUserName] = NEW.[sszgusername] WHERE [id] = NEW.[id];
END;
