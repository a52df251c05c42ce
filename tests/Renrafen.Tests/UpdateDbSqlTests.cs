/*
 * Checks the upgrade scripts of two tools. Each script is XML whose root holds version elements
 * with a value attribute parsed as a Version. The tests read that list to check its order, its sql
 * content and that no version repeats.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>The tool database upgrade reads these scripts version by version.</summary>
    public class UpdateDbSqlTests
    {
        /// <summary>
        /// Reads the value attribute of each direct version child of the root, in document order. A
        /// missing or malformed value makes Version.Parse throw, and the test fails.
        /// </summary>
        private static Version[] Versions(string xml)
        {
            return XDocument.Parse(xml).Root.Elements("version")
                .Select(v => Version.Parse((string)v.Attribute("value"))).ToArray();
        }

        [Fact]
        public void SnatchScript_ParsesInAscendingVersionOrder_EachWithSql()
        {
            string xml = Renrafen.Tool.Snatch.DbEntity.UpdateDbSql.GetUpdateSql();
            Version[] versions = Versions(xml);
            Assert.True(versions.Length > 10);
            // Comparing with a sorted copy proves the listed order is already ascending, e.g.
            // 1.0.7 before 1.0.8. Equal neighbours would also pass this check.
            Assert.Equal(versions.OrderBy(v => v).ToArray(), versions);
            // Every version must hold at least one sql element with non-blank text.
            // Whitespace-only statements do not count.
            Assert.All(XDocument.Parse(xml).Root.Elements("version"),
                v => Assert.NotEmpty(v.Elements("sql").Select(s => s.Value.Trim()).Where(s => s.Length > 0)));
        }

        [Fact]
        public void SnatchJDScript_Parses_AndHoldsDistinctVersions()
        {
            Version[] versions = Versions(Renrafen.Tool.SnatchJD.DbEntity.UpdateDbSql.GetUpdateSql());
            // Duplicates show up as a smaller distinct count. Version equality compares the values
            // component by component.
            Assert.Equal(versions.Length, versions.Distinct().Count());
            Assert.Contains(new Version(1, 0, 8), versions);
        }
    }
}
