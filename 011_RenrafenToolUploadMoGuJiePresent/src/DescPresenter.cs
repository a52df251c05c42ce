/*
 * Runs the product description editor, with the HTML kept in the view and read or written through
 * BodyHtml. Start builds the first body from description pictures. The two cleanup actions read
 * the view's HTML and let a helper rewrite it through a ref parameter. They then write it back and
 * show a message saying the change is permanent only after saving.
 */
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using System.Windows.Forms;
using System.IO;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    /// <summary>
    /// 商品描述编辑器
    /// </summary>
    public class DescPresenter : IDescPresenter
    {
        IDescView _descView;
        IDescService _descService;

        public DescPresenter(IDescView descView,IDescService descService)
        {
            _descView = descView;
            _descView.DescPresenter = this;
            _descService = descService;
        }

        public UserControl DescView
        {
            // The `as` cast gives null when the view is not a UserControl, rather than throwing.
            get { return _descView as UserControl; }
        }

        public string BodyHtml
        {
            get { return _descView.BodyHtml; }
            set { _descView.BodyHtml = value; }
        }
        public void Start(IList<Sp_pictures> descPicList)
        {
            // A null or empty picture list leaves the existing body untouched instead of clearing
            // it.
            if (descPicList != null && descPicList.Count > 0)
            {
                string bodyHtml = string.Empty;
                bodyHtml += "<p>";
                foreach (Sp_pictures descPic in descPicList)
                {
                    // Localpath is first tried relative to the startup folder. With the app in
                    // C:\App, "pics\a.jpg" becomes C:\App\pics\a.jpg if that file exists. Next it
                    // is tried as given, and if neither exists the raw value is still used in the
                    // tag.
                    string localFilePath = descPic.Localpath;
                    if (File.Exists(Path.Combine(Application.StartupPath, descPic.Localpath)))
                    {
                        localFilePath = Path.Combine(Application.StartupPath, descPic.Localpath);
                    }
                    else if (File.Exists(descPic.Localpath))
                    {
                        localFilePath = descPic.Localpath;
                    }
                    bodyHtml += "<img width=\"750px\" src=\"file:///" + localFilePath + "\">";
                }
                bodyHtml += "</p>";
                BodyHtml = bodyHtml;
            }
        }


        /// <summary>
        /// 清除无效图片（没有路径的图片标签）
        /// </summary>
        public void OnRemoveUselessPictures()
        {
            string html = _descView.BodyHtml;
            // The helper fills num through ref with the count it removed, and that count is shown
            // in the message.
            int num = 0;
            DownloadContentPic.RemoveUselessPictures(ref html, ref num);
            _descView.BodyHtml = html;
            _descView.ShowMessage("共移除" + num + "张无效图片，点击保存后彻底移除");
        }


        /// <summary>
        /// 清除所有站外图片地址
        /// </summary>
        public void OnClearATag()
        {
            string html = _descView.BodyHtml;
            // ClearATag rewrites html in place. The view only changes when the result is assigned
            // back on the next line.
            _descService.ClearATag(ref html);
            _descView.BodyHtml = html;
            _descView.ShowMessage("移除外链及外链图片已完成，请检查是否正确后再保存，点击保存后彻底移除！");
        }
    }

}
