/*
 * Checks the entity classes against the base schema and checks their round trip through Session.
 * Each instance opens a SQL Server Compact file in its own temp folder, which Session fills with
 * the base schema, and Dispose deletes the folder. One test reflects over every concrete
 * BaseEntity to find columns the schema lacks, and the others insert, read, update and delete a
 * Sys_shop and an Sp_item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>The entities of Renrafen.ToolBox.DbEntity / Renrafen.Tool.ComModule.DbEntity and DB/BaseSchema.sql.</summary>
    public class EntityTests : IDisposable
    {
        private readonly string dir;
        private readonly Session session;

        public EntityTests()
        {
            this.dir = Path.Combine(Path.GetTempPath(), "EntityTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.dir);
            // A new database file gets the base schema (DB/BaseSchema.sql) from the Session itself.
            this.session = new Session(DbTypeEnum.SqlServerCe, "Data Source=" + Path.Combine(this.dir, "nsdata.sdf"));
        }

        public void Dispose()
        {
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void BaseSchema_HasEveryColumnOfEveryEntity()
        {
            // Both entity assemblies are scanned, each one reached through a type it contains.
            var types = typeof(Sys_shop).Assembly.GetTypes().Concat(typeof(Sp_item).Assembly.GetTypes())
                .Where(t => t.IsSubclassOf(typeof(BaseEntity)) && !t.IsAbstract).ToList();
            // Guards against a scan that finds few or no entities and would then pass without
            // checking anything.
            Assert.True(types.Count > 80);
            var missing = new List<string>();
            foreach (Type type in types)
            {
                // Every entity here must have a parameterless constructor.
                var entity = (BaseEntity)Activator.CreateInstance(type);
                // Setting every property names its column in EntityCustom.Fields.
                foreach (PropertyInfo p in type.GetProperties().Where(p => p.CanWrite && p.DeclaringType == type))
                {
                    // Strings get x, value types get their default and other types get null; only
                    // properties declared on the type itself are set, not inherited ones.
                    object value = p.PropertyType == typeof(string) ? "x" : p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : null;
                    p.SetValue(entity, value, null);
                }
                // where 1=0 returns no rows but the table's full set of columns.
                DataTable dt = this.session.GetDataTable("select * from [" + entity.EntityCustom.Name + "] where 1=0");
                foreach (Field field in entity.EntityCustom.Fields)
                {
                    // Missing columns are collected across all entities, so a single failure lists
                    // all of them.
                    if (!dt.Columns.Contains(field.FieldName))
                    {
                        missing.Add(entity.EntityCustom.Name + "." + field.FieldName);
                    }
                }
            }
            Assert.Empty(missing);
        }

        [Fact]
        public void SysShop_InsertReadUpdateDelete()
        {
            Sys_shop shop = this.session.Insert(new Sys_shop { Name = "店铺A", Sysid = 1, Username = "nick", Sszgusername = "u1", Isdelete = 0, Crtdate = new DateTime(2020, 1, 2) });
            // A second shop for another user stays behind, so the count after the delete is 1.
            this.session.Insert(new Sys_shop { Name = "店铺B", Sysid = 2, Username = "nick2", Sszgusername = "u2" });

            // The user filter picks shop A out of the two shops.
            Sys_shop read = this.session.GetFristEntityByWhere<Sys_shop>("sszgusername={0} and isdelete=0", "u1");
            Assert.Equal(shop.Id, read.Id);
            Assert.Equal("店铺A", read.Name);
            Assert.Equal(new DateTime(2020, 1, 2), read.Crtdate);

            read.Name = "店铺C";
            this.session.UpdateByKey(read);
            Assert.Equal("店铺C", this.session.GetEntityByKey<Sys_shop>(shop.Id).Name);

            this.session.DeleteByKey<Sys_shop>(shop.Id);
            // Counts the whole table, where only shop B is left.
            Assert.Equal(1, this.session.GetCount<Sys_shop>(null));
        }

        [Fact]
        public void SpItem_InsertReadUpdateDelete()
        {
            // Price and Nums are read back later to check a decimal column and an int column.
            Sp_item item = this.session.Insert(new Sp_item { Name = "商品", Sysid = 1, Shopid = 3, Onlinekey = "101", Price = 12.5m, Nums = 4, Sszgusername = "u1" });

            // Filters on two columns with positional placeholders.
            IList<Sp_item> list = this.session.GetEntityListByWhere<Sp_item>("shopId={0} and onlinekey={1}", 3, "101");
            Assert.Single(list);
            Assert.Equal(item.Id, list[0].Id);
            Assert.Equal(12.5m, list[0].Price);
            Assert.Equal(4, list[0].Nums);

            list[0].Price = 20m;
            // Weight was not set at insert, so the update must write it as well.
            list[0].Weight = 1.25m;
            this.session.UpdateByKey(list[0]);
            Sp_item read = this.session.GetEntityByKey<Sp_item>(item.Id);
            Assert.Equal(20m, read.Price);
            Assert.Equal(1.25m, read.Weight);
            // Columns the update did not touch, such as Name, keep their values.
            Assert.Equal("商品", read.Name);

            this.session.DeleteByWhere<Sp_item>("id={0}", item.Id);
            // After the delete, reading by key yields null.
            Assert.Null(this.session.GetEntityByKey<Sp_item>(item.Id));
        }
    }
}
