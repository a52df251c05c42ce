/*
 * Looks up shop rows in a SQL Server Compact database file whose path is set on the instance
 * beforehand. The connection string is rebuilt from that path every time it is read, so
 * RenrafenDbPathStr must be assigned before GetRenrafenShopByToolboxShop is called. A null or
 * empty path turns the lookup into a no-op.
 */
using System;
using System.Linq;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using System.Data;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IDao;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    public class ImportRenrafenDao : BaseDao, IImportRenrafenDao
    {
        /// <summary>
        /// SqlServerCe数据库路径
        /// </summary>
        public string RenrafenDbPathStr { get; set; }

        /// <summary>
        /// SqlServerCe数据库连接字符串
        /// </summary>
        private string SqlServerCe_Conn
        {
            get
            {
                // Built anew on each access, so a path changed between calls is used by the next
                // session; the temp file, database and buffer size settings all share the same
                // value.
                string str = @"Temp File Max Size = 2048;
                                    Data source=" + RenrafenDbPathStr + @";Password = " + 
                                    System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("")) + @";Max Database Size = 2048; Max Buffer Size = 2048";

                return str;
            }
        }

        /// <summary>
        /// 通过掌柜软后的店铺信息获取同名的某宝店铺信息,和商标数据库店铺信息
        /// </summary>
        /// <param name="shop"></param>
        public void GetRenrafenShopByToolboxShop(Sys_shop shop)
        {
            // A null or empty path skips the query, so no session is opened and the method returns
            // without error.
            if (!string.IsNullOrEmpty(RenrafenDbPathStr))
            {
                Session session = new Session(DbTypeEnum.SqlServerCe, SqlServerCe_Conn);

                // The {0} and {1} placeholders take the shop's Sysid and Username, so only rows
                // matching both are returned.
                DataTable dt = session.GetDataTable("select * from Sys_shop where sysid={0} and username={1}", shop.Sysid, shop.Username);
                // Checks for a null table as well as zero rows before iterating.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];

                        int dbId = DataConvert.ToInt(dr["Id"]);
                    }
                }
            }
        }
    }
}
