/*
 * Declares schema repair and version upgrade steps for the main database and for tool databases,
 * where each tool database is given by a connection string plus a SQL XML string.
 */
using System.Data.Common;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

using Renrafen.ToolBox.Tool;


namespace Renrafen.ToolBox.IService
{
    interface IUpdateDbService : IServiceBase
    {
        void RepaireDbSchema();

        void RepaireToolDbSchema(string toolConnString, string toolSqlXml);        

        bool UpdateDb(string curVersion, string lastVersion);

        bool UpdateToolDb(string toolConnString, string toolSqlXml, string curVersion, string lastVersion);

        void UpdateData(string curVersion, string lastVersion);
    }
}
