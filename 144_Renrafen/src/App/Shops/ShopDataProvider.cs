/*
 * Implements IShopData by passing shop, sort, shipping and picture-category reads and refreshes
 * straight to the ShopRepository given at construction. UI actions such as adding or editing a
 * shop and choosing sorts go to presenters resolved through ObjectGetter. The sort-picker
 * presenter is resolved once and reused, while the shop presenter is resolved again on each call.
 * Some methods also filter shops by sysid and build BeanWithImg entries from a shop's name, its id
 * as text and the image ToolServer.GetSysImg returns for its sysid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Resources2;
using App.Shop.Presentation;
using App.ShopDataServices;
using App.ShopSortSelection;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;


namespace App.Shops
{
	internal class ShopDataProvider : IShopData
	{
		private ShopRepository shopRepository;

		private ISortPickerPresenter sortPickerPresenter;

		public ShopDataProvider(ShopRepository repository)
		{
			this.shopRepository = null;
			this.sortPickerPresenter = null;
			this.shopRepository = repository;
		}

		/// <summary>
		/// Resolves the presenter on first use and caches it in the field, so later calls reuse the
		/// same instance.
		/// </summary>
		private ISortPickerPresenter GetSortPickerPresenter()
		{
			if (this.sortPickerPresenter == null)
			{
				this.sortPickerPresenter = ObjectGetter.GetPresenter<ISortPickerPresenter>();
			}
			return this.sortPickerPresenter;
		}

		public void EditShop(int shopId, string message)
		{
			// The message box is modal, so the shop view opens only after the user closes it.
			DevExpress.XtraEditors.XtraMessageBox.Show(message, StringTable.GetText2(27830));
			IShopPresenter shopPresenter = ObjectGetter.GetPresenter<IShopPresenter>();
			shopPresenter.OnViewShop(shopId);
		}

		public bool AddNewShop()
		{
			IShopPresenter shopPresenter = ObjectGetter.GetPresenter<IShopPresenter>();
			return shopPresenter.AddNewShop();
		}

		public IList<int> SelectShopSorts(int shopId, IList<int> selectedSortIds)
		{
			return this.GetSortPickerPresenter().SelectShopSorts(shopId, selectedSortIds);
		}

		public IList<Sys_shop> GetShops()
		{
			return this.shopRepository.GetShops();
		}

		public Sys_shop GetShopById(int shopId)
		{
			return this.shopRepository.GetShopById(shopId);
		}

		public IList<Sys_shopSort> GetShopSortsByShopId(int shopId)
		{
			return this.shopRepository.GetShopSortsByShopId(shopId);
		}

		public IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentId)
		{
			return this.shopRepository.GetShopSortsByParentId(shopId, parentId);
		}

		public Sys_shopSort GetShopSortById(int sortId)
		{
			return this.shopRepository.GetShopSortById(sortId);
		}

		public IList<Sys_shopShip> GetShopShipsByShopId(int shopId)
		{
			return this.shopRepository.GetShopShipsByShopId(shopId);
		}

		public Sys_shopShip GetShopShipById(int shipId)
		{
			return this.shopRepository.GetShopShipById(shipId);
		}

		public Sys_pictureCategory GetPictureCategory(int categoryId)
		{
			return this.shopRepository.GetPictureCategory(categoryId);
		}

		public IList<Sys_pictureCategory> GetPictureCategoryList(int shopId)
		{
			return this.shopRepository.GetPictureCategoryList(shopId);
		}

		/// <summary>
		/// Builds one entry per shop, in repository order, with no filtering.
		/// </summary>
		public IList<BeanWithImg> GetShopBeanImgs()
		{
			IList<BeanWithImg> list = new List<BeanWithImg>();
			IList<Sys_shop> list2 = this.shopRepository.GetShops();
			BeanWithImg beanWithImg = null;
			Image sysImg = null;
			for (int i = 0; i < list2.Count; i++)
			{
				sysImg = ToolServer.GetSysImg(list2[i].Sysid);
				beanWithImg = new BeanWithImg(list2[i].Name, list2[i].Id.ToString(), sysImg);
				list.Add(beanWithImg);
			}
			return list;
		}

		public bool AddNewShopBySys(int[] sysIds)
		{
			IShopPresenter shopPresenter = ObjectGetter.GetPresenter<IShopPresenter>();
			return shopPresenter.AddNewShopBySys(sysIds);
		}

		/// <summary>
		/// Keeps only shops whose Sysid is in sysIds, for example sysIds {2,3} with shops of Sysid
		/// 1, 2 and 3 keeps the shops with 2 and 3. A null or empty sysIds, or no shops, returns
		/// the repository list as is.
		/// </summary>
		public IList<Sys_shop> GetShopsBySys(int[] sysIds)
		{
			IList<Sys_shop> list = this.shopRepository.GetShops();
			if (sysIds == null || sysIds.Length <= 0 || list.Count <= 0)
			{
				return list;
			}
			// Used as a set of requested sysids, so duplicates in sysIds collapse to one key.
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			int num = 0;
			while (num < sysIds.Length)
			{
				dictionary[sysIds[num]] = sysIds[num];
				num++;
			}
			num = 0;
			while (num < list.Count)
			{
				if (!dictionary.ContainsKey(list[num].Sysid))
				{
					list.Remove(list[num]);
					// After a removal the next shop shifts into this index, so stepping back makes
					// the following increment look at it rather than skip it.
					num--;
				}
				num++;
			}
			return list;
		}

		/// <summary>
		/// Unlike GetShopsBySys, this does not change the repository list. It builds a new list,
		/// and a null or empty sysIds keeps every shop.
		/// </summary>
		public IList<BeanWithImg> GetShopBeanImgsBySys(int[] sysIds)
		{
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			if (sysIds != null && sysIds.Length > 0)
			{
				for (int i = 0; i < sysIds.Length; i++)
				{
					dictionary[sysIds[i]] = sysIds[i];
				}
			}
			IList<BeanWithImg> list = new List<BeanWithImg>();
			IList<Sys_shop> list2 = this.shopRepository.GetShops();
			BeanWithImg beanWithImg = null;
			Image sysImg = null;
			for (int j = 0; j < list2.Count; j++)
			{
				// A shop whose sysid was not requested is skipped, unless the request contains 99,
				// the shop's Sysid is 1 and its Awssecret contains the string-table text 15976.
				if (dictionary.Count > 0 && !dictionary.ContainsKey(list2[j].Sysid))
				{
					if (!dictionary.ContainsKey(99) || list2[j].Sysid != 1 || !list2[j].Awssecret.Contains(StringTable.GetText2(15976)))
					{
						continue;
					}
				}
				sysImg = ToolServer.GetSysImg(list2[j].Sysid);
				beanWithImg = new BeanWithImg(list2[j].Name, list2[j].Id.ToString(), sysImg);
				list.Add(beanWithImg);
			}
			return list;
		}

		public void RefreshShopBaseData(int shopId)
		{
			this.shopRepository.RefreshShopBaseData(shopId);
		}

		public bool LoginShop(int shopId)
		{
			return this.shopRepository.LoginShop(shopId);
		}

		public bool ItemIsExistInShop(int shopId, string itemId, string itemCode)
		{
			return this.shopRepository.ItemIsExistInShop(shopId, itemId, itemCode);
		}

		public void AddItemWhichUplaodedToCache(int shopId, string itemId, string itemCode)
		{
			this.shopRepository.AddItemWhichUplaodedToCache(shopId, itemId, itemCode);
		}

		public void RefreshShopShip(int shopId)
		{
			this.shopRepository.RefreshShopShip(shopId);
		}

		public void RefreshShopSort(int shopId)
		{
			this.shopRepository.RefreshShopSort(shopId);
		}

		public void RefreshPictureCategory(int shopId)
		{
			this.shopRepository.RefreshPictureCategory(shopId);
		}
	}
}
