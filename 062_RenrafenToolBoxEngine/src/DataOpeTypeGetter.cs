/*
 * Reads data operation types from the sys_dataOpeType table through BaseEngine.GetConfigTable,
 * passing a condition with placeholders and its values. ifnull(del,0)=0 treats a null del as not
 * deleted. Every query ends in an order by clause, and only the first returned row is mapped.
 */
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 读取数据操作类型：from sys_dataOpeType of the main database (rows not deleted); null when
    /// there is no such row
    /// </summary>
    public static class DataOpeTypeGetter
    {
        private const string TableName = "sys_dataOpeType";

        /// <summary>
        /// 按代码取数据操作类型
        /// </summary>
        public static DataOpeType GetDataOpeTypeByCode(string code)
        {
            // When several rows share a code, ordering by id makes the lowest id win.
            return ToDataOpeType(BaseEngine.GetConfigTable(TableName, "code={0} and ifnull(del,0)=0 order by id", code));
        }

        /// <summary>
        /// 按内容类型、操作类型和类型值取数据操作类型
        /// </summary>
        public static DataOpeType GetDataOpeType(ContentTypeEnum contentType, OpeTypeEnum opeType, int value)
        {
            return ToDataOpeType(BaseEngine.GetConfigTable(TableName, "contenttype={0} and operatetype={1} and value={2} and ifnull(del,0)=0 order by id",
                (int)contentType, (int)opeType, value));
        }

        /// <summary>
        /// 取内容类型、操作类型的第一个数据操作类型（类型值最小的）
        /// </summary>
        public static DataOpeType GetFirstDataOpeType(ContentTypeEnum contentType, OpeTypeEnum opeType)
        {
            // Rows are ordered by value and then id, so value 1 beats value 2, and equal values
            // fall back to the lowest id.
            return ToDataOpeType(BaseEngine.GetConfigTable(TableName, "contenttype={0} and operatetype={1} and ifnull(del,0)=0 order by value, id",
                (int)contentType, (int)opeType));
        }

        private static DataOpeType ToDataOpeType(DataTable table)
        {
            if (table.Rows.Count <= 0)
            {
                return null;
            }
            // Only the first row is read, and any further matches are ignored.
            DataRow row = table.Rows[0];
            DataOpeType dataOpeType = new DataOpeType();
            dataOpeType.Id = DataConvert.ToInt(row["id"]);
            dataOpeType.Code = DataConvert.ToString(row["code"]);
            dataOpeType.Name = DataConvert.ToString(row["name"]);
            dataOpeType.Value = DataConvert.ToInt(row["value"]);
            // The stored ints are cast to the enums without a range check, so a number the enum
            // does not name still passes through.
            dataOpeType.ContentType = (ContentTypeEnum)DataConvert.ToInt(row["contenttype"]);
            dataOpeType.OpeType = (OpeTypeEnum)DataConvert.ToInt(row["operatetype"]);
            return dataOpeType;
        }
    }
}
