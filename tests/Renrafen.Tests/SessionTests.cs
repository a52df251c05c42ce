/*
 * Runs the Session data layer against a fresh folder per test. The constructor points a SQL Server
 * CE style connection string into that folder, creates the sp_itemList table and reloads the
 * schema so that entity calls see its columns. Dispose deletes the folder again. The tests cover
 * identity keys and column defaults on insert, several placeholder styles bound as parameters,
 * rollback across a second Session on the same file, paging of a raw query, and values that hold
 * quotes, braces and percent signs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.CreateVideo.DbEntity;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>The Session (Renrafen.DataUtil) against a temporary SQLite database file.</summary>
    public class SessionTests : IDisposable
    {
        private readonly string dir;
        private readonly Session session;

        public SessionTests()
        {
            // A unique folder name keeps repeated or parallel runs from sharing one database file.
            this.dir = Path.Combine(Path.GetTempPath(), "SessionTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.dir);
            // The tools' SQL Server CE style connection string, with a Windows separator.
            string connString = "Temp File Max Size = 2048;\r\n Data source=" + this.dir
                + "\\nsdata.sdf;Password = ;Max Database Size = 2048; Max Buffer Size = 2048";
            // One session serves the whole test, so a transaction begun on it covers every helper
            // call until Rollback.
            this.session = new Session(DbTypeEnum.SqlServerCe, connString);
            // The T-SQL form, with IDENTITY(1,1) and default(getdate()), is what gives ids
            // starting at 1 and a filled modifytime in the insert test.
            this.session.ExecuteNonQuery(@"CREATE TABLE [sp_itemList](
                [id] [int] IDENTITY(1,1) NOT NULL,
                [detailurl] [nvarchar](250) NULL,
                [sysid] [int] NULL,
                [onlinekey] [nvarchar](50) NULL,
                [name] [nvarchar](100) NULL,
                [modifytime] [datetime] NULL default(getdate()),
                [sszgusername] [nvarchar](50) NULL,
                CONSTRAINT [PK_sp_itemList] PRIMARY KEY ([id]))");
            // Must come after CREATE TABLE so the session's schema includes the new table before
            // any entity call maps to it.
            this.session.ReloadDbSchema();
        }

        public void Dispose()
        {
            // The recursive delete removes the database file along with anything created beside
            // it.
            Directory.Delete(this.dir, true);
        }

        /// <summary>
        /// The fixed user name keeps rows complete; the returned entity carries the new Id.
        /// </summary>
        private Sp_itemList Add(string name, int sysid, DateTime modifytime)
        {
            return this.session.Insert(new Sp_itemList { Name = name, Sysid = sysid, Modifytime = modifytime, Sszgusername = "u" });
        }

        [Fact]
        public void Insert_ReturnsNextId_AndFillsDefaults()
        {
            Sp_itemList first = this.session.Insert(new Sp_itemList { Name = "a" });
            Sp_itemList second = this.session.Insert(new Sp_itemList { Name = "b" });

            Assert.Equal(1, first.Id);
            Assert.Equal(2, second.Id);
            Sp_itemList read = this.session.GetEntityByKey<Sp_itemList>(2);
            Assert.Equal("b", read.Name);
            // modifytime was never set, so the column default filled in the current time; one
            // minute of slack allows for the gap between the clocks.
            Assert.True(Math.Abs((DateTime.Now - read.Modifytime).TotalMinutes) < 1);
            // The file appears where Data source names it, even though the path was joined with a
            // backslash.
            Assert.True(File.Exists(Path.Combine(this.dir, "nsdata.sdf")));
        }

        [Fact]
        public void WhereString_BindsParameters_WithLikeInDateAndOrderBy()
        {
            DateTime day = new DateTime(2020, 5, 1, 8, 30, 0);
            // Ids follow insert order: red shirt 1, blue shirt 2, green shirt 3, red hat 4, red
            // coat 5 (the only row with sysid 2).
            Add("red shirt", 1, day);
            Add("blue shirt", 1, day.AddDays(1));
            Add("green shirt", 1, day.AddDays(2));
            Add("red hat", 1, day.AddDays(3));
            Add("red coat", 2, day.AddDays(4));

            // Trace: sysid=1 keeps ids 1-4, every name contains r, and "in" keeps 1, 2 and 4.
            // modifytime >= 9:30 drops id 1, which stands at exactly 8:30. Sorting the names in
            // descending order gives red hat, then blue shirt.
            IList<Sp_itemList> list = this.session.GetEntityListByWhere<Sp_itemList>(
                "sysid={0} and name like {1} and id in (1,2,4,5) and modifytime>={2} order by name desc", 1, "%r%", day.AddHours(1));

            Assert.Equal(new[] { "red hat", "blue shirt" }, list.Select(x => x.Name).ToArray());
            Assert.Equal(day.AddDays(3), list[0].Modifytime);
            // The ? and @1 placeholders bind by position too: sysid 1 with name like 'red%'
            // matches red shirt and red hat, but not red coat.
            Assert.Equal(2, this.session.GetCount<Sp_itemList>("sysid=? and name like @1", 1, "red%"));
        }

        [Fact]
        public void RolledBackTransaction_LeavesNothing()
        {
            this.session.BeginTransaction();
            Add("a", 1, DateTime.Now);
            this.session.InsertList<Sp_itemList>(new List<Sp_itemList> { new Sp_itemList { Name = "b" }, new Sp_itemList { Name = "c" } });
            this.session.UpdateByWhere(new Sp_itemList { Sysid = 9 }, "name={0}", "a");
            // A DAO's helper writes through a new Session of the same database meanwhile.
            new Session(DbTypeEnum.Sqlite, this.dir + "/nsdata.sdf").Insert(new Sp_itemList { Name = "d" });
            this.session.Rollback();

            // A null where clause counts every row; zero here also means the second Session's
            // insert was undone with the rollback.
            Assert.Equal(0, this.session.GetCount<Sp_itemList>(null));
            Assert.Empty(this.session.GetAllEntity<Sp_itemList>());
        }

        [Fact]
        public void GetDataTable_PagesInTheSession()
        {
            // Five rows get ids 1 to 5.
            for (int i = 1; i <= 5; i++)
            {
                Add("item" + i, 1, DateTime.Now);
            }

            // Ordered by id descending, the ids read 5, 4, 3, 2, 1; a page of 2 rows at page 2
            // skips 5 and 4 and returns items 3 and 2.
            DataTable page = this.session.GetDataTable("select * from sp_itemList where sysid={0} order by id desc", new object[] { 1 }, 2, 2);

            Assert.Equal(new[] { "item3", "item2" }, page.Rows.Cast<DataRow>().Select(r => (string)r["name"]).ToArray());
        }

        [Fact]
        public void ValueWithQuote_IsStoredAndFoundUnchanged()
        {
            // The value mixes single and double quotes, a literal {0} that must not act as a
            // placeholder, and a percent sign.
            string name = "O'Brien's \"best\" {0} 100%";
            int id = Add(name, 1, DateTime.Now).Id;

            // Bound as a parameter, the value matches exactly with no escaping.
            Sp_itemList byParameter = this.session.GetFristEntityByWhere<Sp_itemList>("name={0}", name);
            // This text is spliced into the SQL, so it goes through OerateSpecialChar first; the
            // where string's own {0} still binds to sysid 1.
            IList<Sp_itemList> byLike = this.session.GetEntityListByWhere<Sp_itemList>(
                "sysId={0} and name like '%" + DbUtil.OerateSpecialChar("Brien's \"best\" {0}") + "%'", 1);

            Assert.Equal(name, byParameter.Name);
            Assert.Equal(id, byLike.Single().Id);
        }
    }
}
