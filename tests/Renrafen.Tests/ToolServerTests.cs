/*
 * Covers how ToolServer maps a tool code to its connection string. It also holds two unrelated
 * checks: paging of stored keywords across all platforms through IRenrafenData, and how
 * StringTilingComparer scores a repeated word. The connection-string tests name each tool with a
 * fresh GUID, so runs never share a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// ToolServer gives every tool its database. UpgradeToolDb's implementation lives in 144
    /// (not in the build yet), so its script run is not tested here.
    /// </summary>
    public class ToolServerTests
    {
        [Fact]
        public void GetDbConnString_GivesEachToolItsOwnSqliteFile()
        {
            string codeA = "TestToolA" + Guid.NewGuid().ToString("N");
            string codeB = "TestToolB" + Guid.NewGuid().ToString("N");
            string connA = ToolServer.GetDbConnString(codeA);
            // Even with spaces around it, this code must give a file distinct from codeA's.
            string connB = ToolServer.GetDbConnString(" " + codeB + " ");
            try
            {
                Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB"), Path.GetDirectoryName(connA));
                Assert.NotEqual(connA, connB);

                // The tables exist only to create the files and tell them apart: onlyA must appear
                // in A's file and not in B's.
                new Session(DbTypeEnum.Sqlite, connA).ExecuteNonQuery("create table [onlyA] ([id] int, [name] nvarchar(50))");
                new Session(DbTypeEnum.Sqlite, connB).ExecuteNonQuery("create table [onlyB] ([id] int)");

                Assert.True(File.Exists(connA));
                Assert.Equal(1, new Session(DbTypeEnum.Sqlite, connA).ExecuteScalarToInt("select count(*) from sqlite_master where name = 'onlyA'"));
                Assert.Equal(0, new Session(DbTypeEnum.Sqlite, connB).ExecuteScalarToInt("select count(*) from sqlite_master where name = 'onlyA'"));
            }
            finally
            {
                File.Delete(connA);
                File.Delete(connB);
            }
        }

        [Fact]
        public void GetDbConnString_GivesTheConnectionStringTheToolSet()
        {
            string code = "TestToolC" + Guid.NewGuid().ToString("N");
            string shared = Path.Combine(Path.GetTempPath(), code + "-shared.db");
            // Once set, this code returns the given path instead of one under the DB folder, while
            // any other code, such as code plus "x", keeps its default.
            ToolServer.SetDdConnString(code, shared);
            Assert.Equal(shared, ToolServer.GetDbConnString(code));
            Assert.NotEqual(shared, ToolServer.GetDbConnString(code + "x"));
        }

        [Fact]
        public void TheKeywordsOfEveryPlatformComeWithTheirPageCount()
        {
            ObjectGetter.Initial(Renrafen.Program.GetRegisters());
            Session session = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            // A null where clause empties the whole table in the application database, so the page
            // holds exactly the two rows inserted next.
            session.DeleteByWhere<User_keyWord>(null);
            session.Insert(new User_keyWord { Name = "nike", SysId = 1, Selected = true });
            session.Insert(new User_keyWord { Name = "短裤", SysId = 2, Selected = true });

            // -1 asks for the keywords of all platforms.
            int totalPage;
            IList<User_keyWord> page = ObjectGetter.Container.Resolve<IRenrafenData>().GetUserKeyWordList(-1, 1, 30, out totalPage);
            // Cleared again before the asserts, so a failing assert leaves no rows behind.
            session.DeleteByWhere<User_keyWord>(null);

            Assert.Equal(2, page.Count);
            // Two rows on pages of 30 give one page.
            Assert.Equal(1, totalPage);
        }

        [Fact]
        public void ARepeatedWordCountsOnceInTheSimilarityOfTwoNames()
        {
            string[] same;
            // Both calls pass the same false and 2, so the only difference between them is the
            // first text.
            double repeated = new Text.Similarity.StringTilingComparer().GetSimilarity("T恤T恤", "T恤", false, 2, out same);
            double once = new Text.Similarity.StringTilingComparer().GetSimilarity("T恤衬衫", "T恤", false, 2, out same);

            // The one "T恤" of the second name matches only one of the two in the first.
            Assert.Equal(once, repeated);
        }
    }
}
