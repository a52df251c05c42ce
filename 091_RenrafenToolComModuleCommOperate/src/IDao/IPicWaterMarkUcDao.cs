/*
 * Declares data access that reads and updates picture rows and item rows by item id, replaces an
 * item's content text, and lists DownPicItem entries.
 */
using System.Collections.Generic;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
	/// <summary>
	/// 图片加水印Uc_Dao
	/// </summary>
	public interface IPicWaterMarkUcDao : ICommonDaoBase
	{
        IList<Sp_pictures> GetSpPictureListByItemId(int itemId);

        void UpdateSpPicture(Sp_pictures ent);

        Sp_item GetSpItemById(int itemId);

        void UpdateSpItem(Sp_item spItem);

        void UpdatePhotoContent(int itemId, string itemContent);

        /// <summary>
        /// Takes a renrafenName string together with a list of item ids, so a caller can ask about
        /// many items at once.
        /// </summary>
        List<DownPicItem> GetProductList(string renrafenName, IList<int> itemsIdList);
    }
}
