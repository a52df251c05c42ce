/*
 * Checks the CommonUtil helpers that the entities and data layer use: DataConvert's fallbacks,
 * mapping DataTable rows through EntityCustom, reading the shipped settings file, and the
 * RijndaelCrypt round trip.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.Tool.CreateVideo.DbEntity;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>The helpers the entities and data layer rest on (Renrafen.CommonUtil).</summary>
    public class CommonUtilTests
    {
        [Fact]
        public void DataConvert_GivesDefaults_ForDbNullEmptyAndBadText()
        {
            // DBNull, empty text and partly numeric text all give the type's default instead of
            // throwing; " 12 " shows that surrounding spaces are accepted.
            Assert.Equal(0, DataConvert.ToInt(DBNull.Value));
            Assert.Equal(0, DataConvert.ToInt(""));
            Assert.Equal(0L, DataConvert.ToLong("12ab"));
            Assert.Equal(0m, DataConvert.ToDecimal("x"));
            Assert.False(DataConvert.ToBoolean(DBNull.Value));
            Assert.Equal(DateTime.MinValue, DataConvert.ToDateTime("not a date"));
            Assert.Equal(string.Empty, DataConvert.ToString(DBNull.Value));
            Assert.Equal(12, DataConvert.ToInt(" 12 "));
            Assert.True(DataConvert.ToBoolean("True"));
        }

        [Fact]
        public void Entity_ColumnValues_GoThroughEntityCustom()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("name", typeof(string));
            dt.Rows.Add(7, "a");
            // A row of nulls maps to defaults: Id becomes 0 and Name becomes an empty string.
            dt.Rows.Add(DBNull.Value, DBNull.Value);
            IList<Sp_itemList> items = Sp_itemList.TransDataTableToEntityList(dt);

            Assert.Equal(7, items[0].Id);
            // EntityCustom finds the column whatever its case, and gives null for a column that is
            // not in the table.
            Assert.Equal("a", items[0].EntityCustom["NAME"]);
            Assert.Equal(0, items[1].Id);
            Assert.Equal(string.Empty, items[1].Name);
            Assert.Null(items[0].EntityCustom["onlinekey"]);

            // The copy is independent: renaming it leaves the source's Name as "a", and setting
            // Sysid adds a field after id and name.
            Sp_itemList copy = items[0].Clone();
            copy.Name = "b";
            copy.Sysid = 3;
            Assert.Equal("a", items[0].Name);
            Assert.Equal("sp_itemList", copy.EntityCustom.Name);
            Assert.Equal(new[] { "id", "name", "sysid" }, FieldNames(copy.EntityCustom));
            Assert.Equal("'a','b'", Sp_itemList.ConnectValuesWithChar(new List<Sp_itemList> { items[0], copy }, "name", WrapCharType.Single, true));
        }

        [Fact]
        public void GetConfig_ReadsTheShippedSettingsFile()
        {
            Assert.Equal("http://127.0.0.1:8790/sop", AppConfig.GetConfig("AppConfig", "Domain", "Sop"));
            Assert.Equal("0", AppConfig.GetConfig("Renrafen", "AppValidateInvalidFile", "1"));
            // A key that is missing gives null, not an empty string.
            Assert.Null(AppConfig.GetConfig("AppConfig", "Domain", "NoSuchKey"));
        }

        [Fact]
        public void RijndaelCrypt_RoundTrips()
        {
            string secret = "token-令牌-123";
            string stored = RijndaelCrypt.EncryptTo(secret);
            // The stored text differs from the input and decrypts back to it, non-ASCII characters
            // included.
            Assert.NotEqual(secret, stored);
            Assert.Equal(secret, RijndaelCrypt.DecryptTo(stored));
        }

        private static string[] FieldNames(EntityCustom ent)
        {
            List<string> names = new List<string>();
            foreach (Field field in ent.Fields)
            {
                names.Add(field.FieldName);
            }
            return names.ToArray();
        }
    }
}
