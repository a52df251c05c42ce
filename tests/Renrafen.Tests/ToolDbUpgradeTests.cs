/*
 * Checks the schema repair that the application's registrations supply for IUpgradeToolDb, each
 * test on its own throwaway SQLite file. One test drops a column and shows that the repair puts it
 * back from a tool's update script. The other feeds a hand-written script and shows that a data
 * statement in it is not run. Both initialise the container before resolving the service, and both
 * delete the file in finally.
 */
using System;
using System.Data;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// A tool's database upgrade as the toolbox wires it: the IUpgradeToolDb its registrations name
    /// (144) applies a tool's UpdateDbSql script (131 ToAlibaba) to the tool's own database.
    /// </summary>
    public class ToolDbUpgradeTests
    {
        [Fact]
        public void RepaireToolDbSchema_PutsBackAColumnThatTheToolsScriptAdds()
        {
            // A fresh GUID gives a code that no earlier run used, so the file starts empty.
            string code = "UpgradeTest" + Guid.NewGuid().ToString("N");
            string conn = ToolServer.GetDbConnString(code);
            try
            {
                // Opening a Session on the new file creates the tables that the drop below needs,
                // sp_itemContent among them.
                Session session = new Session(DbTypeEnum.Sqlite, conn);
                session.ExecuteNonQuery("alter table sp_itemContent drop column wirelessdesc");
                // Reloaded so that the column check reads the table as it is after the drop.
                session.ReloadDbSchema();
                // The where 1=0 query returns no rows but still carries the table's column list.
                Assert.False(session.GetDataTable("select * from sp_itemContent where 1=0").Columns.Contains("wirelessdesc"));

                ObjectGetter.Initial(Renrafen.Program.GetRegisters());
                IUpgradeToolDb upgrade = ObjectGetter.Container.Resolve<IUpgradeToolDb>();
                upgrade.RepaireToolDbSchema(conn, Renrafen.Tool.ToAlibaba.DbEntity.UpdateDbSql.GetUpdateSql());

                session = new Session(DbTypeEnum.Sqlite, conn);
                session.ReloadDbSchema();
                Assert.True(session.GetDataTable("select * from sp_itemContent where 1=0").Columns.Contains("wirelessdesc"));
            }
            finally
            {
                // The connection string here is the database file path itself, so deleting it
                // removes the database.
                File.Delete(conn);
            }
        }

        [Fact]
        public void RepaireToolDbSchema_SkipsADataStatementWrittenOnANewLine()
        {
            string code = "UpgradeTest" + Guid.NewGuid().ToString("N");
            string conn = ToolServer.GetDbConnString(code);
            try
            {
                Session session = new Session(DbTypeEnum.Sqlite, conn);
                session.ExecuteNonQuery("create table repairProbe (id int)");

                ObjectGetter.Initial(Renrafen.Program.GetRegisters());
                IUpgradeToolDb upgrade = ObjectGetter.Container.Resolve<IUpgradeToolDb>();
                // The sql text starts with a line break and indentation before the insert, and the
                // zero count below shows that the repair skipped it.
                upgrade.RepaireToolDbSchema(conn, "<root><version value=\"1.00.01\"><sql>\n    insert into repairProbe values (1)</sql></version></root>");

                Assert.Equal(0, new Session(DbTypeEnum.Sqlite, conn).ExecuteScalarToInt("select count(*) from repairProbe"));
            }
            finally
            {
                File.Delete(conn);
            }
        }
    }
}
