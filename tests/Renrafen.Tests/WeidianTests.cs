using System;
using System.Collections.Generic;
using System.IO;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.Dao;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// Weidian (012, 019, 139-141, 153, 157): items converted for a Weidian shop, kept in the
    /// tool's own database (a temporary SQLite file with the base schema).
    /// </summary>
    public class WeidianTests : IDisposable
    {
        private const string ToolCode = "WEIDIANTEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "weidian-" + Guid.NewGuid().ToString("N"));

        public WeidianTests()
        {
            Directory.CreateDirectory(folder);
            ToolServer.SetDdConnString(ToolCode, Path.Combine(folder, "tool.db"));
            CommonData.Initial(ToolCode);
            CurrentLoginUser.UserName = "tester";
        }

        public void Dispose()
        {
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// The job: a converted item is saved with its pictures, description and transfer record,
        /// and the conversion result lists it.
        /// </summary>
        [Fact]
        public void ConvertedItemIsSavedAndListedAsTransferResult()
        {
            int itemId = new TransOtherToWeidianDao().Save(Converted("连衣裙 夏季", "a.jpg", "b.jpg"));

            Assert.True(itemId > 0);
            IList<Sp_item> listed = new VDTransDetailResultDao().GetSpItemList();
            Sp_item item = Assert.Single(listed);
            Assert.Equal("连衣裙 夏季", item.Name);
            ItemVDDao dao = new ItemVDDao();
            Assert.Equal(2, dao.GetAllSppicturesList(itemId).Count);
            Assert.Equal("<p>详情</p>", dao.GetItemContent(itemId).Content);
            Assert.Equal("连衣裙 夏季", dao.GetSptransferRecord(itemId).Sourceitemname);
        }

        /// <summary>
        /// The rule the item editor rests on: saving an item's pictures replaces its whole picture
        /// set.
        /// </summary>
        [Fact]
        public void SavingPicturesReplacesTheItemsWholePictureSet()
        {
            int itemId = new TransOtherToWeidianDao().Save(Converted("T恤", "a.jpg", "b.jpg", "c.jpg"));
            ItemVDDao dao = new ItemVDDao();

            dao.UpdateSpPictures(new List<VDSp_pictures> { new VDSp_pictures { Itemid = itemId, Localpath = "d.jpg" } }, itemId);

            VDSp_pictures picture = Assert.Single(dao.GetAllSppicturesList(itemId));
            Assert.Equal("d.jpg", picture.Localpath);
        }

        private static TransDetailViewInfo Converted(string name, params string[] pictures)
        {
            List<VDSp_pictures> picList = new List<VDSp_pictures>();
            foreach (string picture in pictures)
            {
                picList.Add(new VDSp_pictures { Localpath = picture, Url = "http://127.0.0.1/" + picture });
            }
            return new TransDetailViewInfo
            {
                SpItem = new Sp_item { Name = name, Sysid = (int)ProductSysEnum.WeiDian, Shopid = 5, Sszgusername = "tester" },
                SpPicList = picList,
                SpPropertyList = new List<Sp_property>(),
                SpSellProList = new List<Sp_sellProperty>(),
                SpItemContent = new Sp_itemContent { Content = "<p>详情</p>" }
            };
        }
    }
}
