/*
 * Builds and saves one item's video slideshow. Start loads the item, makes the candidate picture
 * list and counts how many of its leading entries are preselected, then hands both to the view.
 * OnSave writes the chosen pictures and the background audio back to the item. ToVideoPictures
 * numbers the ordered addresses from FirstVideoPicIndex and keeps at most MaxVideoPicCount of
 * them. PicPath chooses between a stored picture's local path and its URL.
 */
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Presenter
{
    /// <summary>
    /// 设置单个商品的视频图片（序号10～15，最多6张）和背景音乐
    /// </summary>
    public class SetVideoPicAndAudioPresenter : ISetVideoPicAndAudioPresenter
    {
        /// <summary>
        /// 视频图片的第一个序号
        /// </summary>
        private const int FirstVideoPicIndex = 10;

        /// <summary>
        /// 视频图片最多张数
        /// </summary>
        private const int MaxVideoPicCount = 6;

        private ISetVideoPicAndAudioView _view;
        private ISetVideoPicAndAudioService _service;

        public SetVideoPicAndAudioPresenter(ISetVideoPicAndAudioView view, ISetVideoPicAndAudioService service)
        {
            _view = view;
            // The view keeps this presenter so its save action can call OnSave.
            _view.SetVideoPicAndAudioPresenter = this;
            _service = service;
            _service.ToolCode = Common.CommonData.ToolCode;
        }

        /// <summary>
        /// 候选图片：已设置的视频图片（没有时为主图）在前，详情图在后
        /// </summary>
        public void Start(IDictionary<int, ItemPicViewEntity> resultList, int itemId)
        {
            // An unknown item id ends here and nothing is shown.
            Sp_item item = _service.GetSpitemById(itemId);
            if (item == null)
            {
                return;
            }
            List<string> picList = new List<string>();
            ItemPicViewEntity itemPic = null;
            // TryGetValue leaves itemPic null when the id is missing. A found entry whose
            // spPictureList is null falls back to the main pictures but still adds its detail
            // pictures below.
            if (resultList != null && resultList.TryGetValue(itemId, out itemPic) && itemPic.spPictureList != null)
            {
                picList.AddRange(itemPic.spPictureList.OrderBy(p => p.Picindex).Select(p => PicPath(p)));
            }
            else
            {
                picList.AddRange(_service.GetMainPicList(itemId).OrderBy(p => p.Picindex).Select(p => PicPath(p)));
            }
            // This is counted before the detail pictures are appended, so only the leading video
            // or main pictures are preselected. For example, 8 of them plus 3 detail pictures give
            // a list of up to 11 with 6 checked.
            int checkedCount = System.Math.Min(picList.Count, MaxVideoPicCount);
            if (itemPic != null && itemPic.spContentPicList != null)
            {
                // Detail pictures already in the list are skipped by string comparison, so the
                // same address is offered only once.
                picList.AddRange(itemPic.spContentPicList.Where(p => !picList.Contains(p)));
            }
            _view.ShowView(item, picList, checkedCount);
        }

        /// <summary>
        /// 保存：图片按顺序存为序号10起的图片，背景音乐存入商品
        /// </summary>
        public void OnSave(int itemId, IList<string> picList, string audioPath)
        {
            Sp_item item = _service.GetSpitemById(itemId);
            if (item == null)
            {
                return;
            }
            // The audio path is stored in Shopsortnames, and a null path is saved as an empty
            // string.
            item.Shopsortnames = audioPath ?? string.Empty;
            _service.UpdateSpItemAndSpPictures(item, ToVideoPictures(itemId, picList));
        }

        /// <summary>
        /// 图片地址（本地文件或网址）变为视频图片记录
        /// </summary>
        public static IList<Sp_pictures> ToVideoPictures(int itemId, IList<string> picList)
        {
            IList<Sp_pictures> list = new List<Sp_pictures>();
            if (picList == null)
            {
                return list;
            }
            // Entries past the sixth are dropped, so the indexes run from 10 to 15 at most.
            foreach (string pic in picList.Take(MaxVideoPicCount))
            {
                Sp_pictures spPic = new Sp_pictures();
                spPic.Itemid = itemId;
                // The index follows the number of records already added, so the third address gets
                // 12.
                spPic.Picindex = FirstVideoPicIndex + list.Count;
                if (pic.StartsWith("http://") || pic.StartsWith("https://"))
                {
                    spPic.Url = pic;
                }
                else
                {
                    spPic.Localpath = pic;
                }
                list.Add(spPic);
            }
            return list;
        }

        private static string PicPath(Sp_pictures pic)
        {
            // The local path wins only when it is set and the file still exists. Otherwise the URL
            // is returned, which may itself be empty.
            return !string.IsNullOrEmpty(pic.Localpath) && System.IO.File.Exists(pic.Localpath) ? pic.Localpath : pic.Url;
        }
    }
}
