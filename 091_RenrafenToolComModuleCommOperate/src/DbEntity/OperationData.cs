/*
 * Entity for the OperationData table. Its typed properties read and write named columns in an
 * EntityCustom value bag, converting through DataConvert on every read. Clone copies the bag into
 * a new entity, and the ConnectValuesWithChar overloads join one field's values across a list.
 * TransDataTableToEntityList builds one entity per DataTable row.
 */
using System;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.CommOperate.DbEntity
{
public class OperationData : BaseEntity {
	
	/// <summary>
	/// All field values live in this bag; the entity has no other state.
	/// </summary>
	private EntityCustom entityCus = null;
	
	public OperationData() {
		// The table name given here tells the bag which table it belongs to.
		this.entityCus = new EntityCustom("OperationData");
	}

	public override EntityCustom EntityCustom { get { return this.entityCus; } }
	
	public int Id { 
		// Getters convert on each read; setters store the value as given.
		get { return DataConvert.ToInt(this.entityCus["id"]); }
		set { this.entityCus["id"] = value; }
	}
	
	public int Option { 
		get { return DataConvert.ToInt(this.entityCus["Option"]); }
		set { this.entityCus["Option"] = value; }
	}
	
	public int ShopId { 
		get { return DataConvert.ToInt(this.entityCus["shopId"]); }
		set { this.entityCus["shopId"] = value; }
	}
	
	public string ShopName { 
		get { return DataConvert.ToString(this.entityCus["shopName"]); }
		set { this.entityCus["shopName"] = value; }
	}
	
	public int SysId { 
		get { return DataConvert.ToInt(this.entityCus["sysId"]); }
		set { this.entityCus["sysId"] = value; }
	}
	
	public string RenrafenUserName { 
		get { return DataConvert.ToString(this.entityCus["RenrafenUserName"]); }
		set { this.entityCus["RenrafenUserName"] = value; }
	}
	
	public DateTime ModifyTime { 
		get { return DataConvert.ToDateTime(this.entityCus["ModifyTime"]); }
		set { this.entityCus["ModifyTime"] = value; }
	}
	
	public int Action { 
		get { return DataConvert.ToInt(this.entityCus["action"]); }
		set { this.entityCus["action"] = value; }
	}
	
	public string FilePath { 
		get { return DataConvert.ToString(this.entityCus["filepath"]); }
		set { this.entityCus["filepath"] = value; }
	}
	
	public string PhotoPath { 
		get { return DataConvert.ToString(this.entityCus["photopath"]); }
		set { this.entityCus["photopath"] = value; }
	}
	
	public int ExportSuccessCnt { 
		get { return DataConvert.ToInt(this.entityCus["exportsuccesscnt"]); }
		set { this.entityCus["exportsuccesscnt"] = value; }
	}
	
	public int SourceFileRecordCnt { 
		get { return DataConvert.ToInt(this.entityCus["sourcefilerecordcnt"]); }
		set { this.entityCus["sourcefilerecordcnt"] = value; }
	}
	
	public OperationData Clone() {
		OperationData cloneEntity = new OperationData();
		// The bag created by the new entity's constructor is replaced by this entity's cloned bag.
		cloneEntity.entityCus = this.entityCus.Clone();
		return cloneEntity;
	}
	
	public static string ConnectValuesWithChar(IList<OperationData> list, string fieldName, char connectChar,WrapCharType wrapCharType, bool trim) {
		// A null or empty list returns null, not an empty string.
		if(list==null || list.Count<=0) return null;
		IList<EntityCustom> customList = new List<EntityCustom>();
		for (int i = 0; i < list.Count; i++) {
			// Unwraps each entity to its bag so the shared join utility can work on plain
			// EntityCustom values.
			customList.Add(list[i].EntityCustom);
		}
		return ValuesConnectUtil.ConnectValuesWithChar(customList, fieldName, connectChar,wrapCharType, trim);
	}
	public static string ConnectValuesWithChar(IList<OperationData> list, string fieldName, WrapCharType wrapCharType, bool trim) {
		// Same join, with a comma as the separator.
		return  OperationData.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
	}

    /// <summary>
    /// dt must not be null. An empty table gives an empty list.
    /// </summary>
    public static IList<OperationData> TransDataTableToEntityList(DataTable dt)
    {
        IList<OperationData> outList = new List<OperationData>();
        OperationData tmpEntity = null;
        for (int i = 0; i < dt.Rows.Count; ++i)
        {
            tmpEntity = new OperationData();
            foreach (DataColumn dc in dt.Columns)
            {
                // Every column is copied under its DataTable name, so columns that match no
                // property are still stored in the bag.
                tmpEntity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
            }
            outList.Add(tmpEntity);
        }
        return outList;
    }
}
}
