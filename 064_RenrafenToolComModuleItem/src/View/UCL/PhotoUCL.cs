/*
 * Keeps an ordered strip of numbered link labels in flpImg, each tagged with a PictureInfo, and
 * previews the selected one in picImg. currentLinkLabel is the shared selection that the add,
 * replace, delete, viewer and open-folder actions work on. After each change, UpdateView renumbers
 * the labels and their PicIndex from their position, and ChangeButtonEnabled switches buttons by
 * the picture count. FillPhotos rebuilds the strip from a list sorted by PicIndex, for example
 * after a PhotoViewerView dialog returns OK. The button handlers that change pictures raise
 * PhotoModified afterwards; FillPhotos and LargePhoto do not.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.View.UCL
{
    internal partial class PhotoUCL : XtraUserControl
    {
        public PhotoUCL()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised with no arguments after a change. Every raise checks for null first, so having no
        /// subscriber is fine.
        /// </summary>
        public event PhotoModifiedEventHandle PhotoModified;

        /// <summary>
        /// Combined with a fixed cap of 9. Because an int defaults to 0, adding is refused until
        /// this is set to a positive value.
        /// </summary>
        public int MaxPicCount { get; set; }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The effective cap is the smaller of MaxPicCount and 9. With MaxPicCount 12 and 9
            // labels the add is refused; with MaxPicCount 5 it is refused at 5.
            if (flpImg.Controls.Count >= MaxPicCount || flpImg.Controls.Count >= 9)
            {
                ShowErrorInfo("不能添加更多图片");
                return;
            }
            try
            {                
                var dialog = new OpenFileDialog();
                dialog.Filter = "所有图片|*.bmp;*.jpg;*.gif;*.png;*.jpeg|BMP图片(*.bmp)|*.bmp|JPG图片(*.jpg)|*.jpg|GIF图片(*.gif)|*.gif|PNG图片(*.png)|*.png|JPEG图片(*.jpeg)|*.jpeg";
                // Cancelling the dialog returns without raising PhotoModified.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                var fileName = dialog.FileName;
                // IsImage shows its own message for a non-image file, so nothing more is shown
                // here.
                if (IsImage(fileName))
                {
                    Add(fileName);
                    if (PhotoModified != null)
                    {
                        PhotoModified();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from the dialog or from Add are logged and reported, and no event is
                // raised.
                Log.WriteLog("新增图片失败", ex);
                ShowErrorInfo("新增图片失败");
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Delete removes the current selection only after the user confirms; the button is
            // disabled while the strip is empty.
            if (DialogResult.OK == DevExpress.XtraEditors.XtraMessageBox.Show("是否确定删除图片?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                Delete();
                if (PhotoModified != null)
                {
                    PhotoModified();
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // The address view's handlers set _imageLocation. Only a non-empty value leads to a
            // replacement.
            ReplaceVideoPic();

            if (!string.IsNullOrEmpty(_imageLocation))
            {
                try
                {
                    // Resolves to a local file, downloading a URL if needed. An empty result makes
                    // new FileInfo throw inside Edit, and the catch below reports that.
                    string itemPhoto = ImageFullPath(_imageLocation);
                    // Edit checks the size first and may compress the file in place or throw. A
                    // throw leaves the selected label unchanged.
                    Edit(itemPhoto);   
                    if (PhotoModified != null)
                    {
                        PhotoModified();
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("修改图片失败", ex);
                    ShowErrorInfo("修改图片失败");
                }
            }  
        }

        private bool IsImage(string fileName)
        {
            // An empty name is rejected silently, without the message below.
            if (string.IsNullOrEmpty(fileName) || fileName.Length <= 0)
            {
                return false;
            }
            if (FileUtil.IsImage(fileName))
            {
                return true;
            }
            ShowErrorInfo("您选择的文件不是图片文件");
            return false;
        }

        /// <summary>
        /// Tries in order: a URL, downloaded to a local file; an existing path, used as is; the
        /// path relative to the startup folder. Otherwise it returns an empty string. Example:
        /// "img\\a.jpg", missing from the working folder but present under StartupPath, returns the
        /// combined path.
        /// </summary>
        private string ImageFullPath(string imagePath)
        {
            string fullPath = string.Empty;
            if (string.IsNullOrEmpty(imagePath))
            {
                return fullPath;
            }
            imagePath = imagePath.Trim();
            // "http" may appear anywhere in the text, which also covers "https". A failed download
            // yields an empty string.
            if (imagePath.IndexOf("http") > -1 && UrlUtil.IsValidUrl(imagePath))
            {
                fullPath = DownloadNetworkIamge(imagePath);                
            }
            else if (File.Exists(imagePath))
            {
                fullPath = imagePath;
            }
            else if (File.Exists(
                Path.Combine(System.Windows.Forms.Application.StartupPath, imagePath)))
            {
                fullPath = Path.Combine(System.Windows.Forms.Application.StartupPath, imagePath);
            }
            return fullPath;
        }

        private void ShowErrorInfo(string errorInfo)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(errorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnLargePhoto_Click(object sender, EventArgs e)
        {
            // The viewer opens only when a label is selected and its picture file exists on disk.
            var tempLinkLabel = currentLinkLabel;
            if (currentLinkLabel == null)
            {
                return;
            }
            var pictureInfo = currentLinkLabel.Tag as PictureInfo;
            if (tempLinkLabel == null ||
                pictureInfo == null ||
                string.IsNullOrEmpty(pictureInfo.FullPath) ||
                !File.Exists(pictureInfo.FullPath))
            {
                return;
            }

            // The list comes from GetPictureInfo with fresh PicIndex values, and the viewer starts
            // at the selected index. The third argument is 0 here, 1 for the watermark button and
            // 2 for the order button. On OK the viewer's Tag holds the list used to rebuild the
            // strip.
            var photoViewer = new PhotoViewerView(GetPictureInfo(), pictureInfo.PicIndex, 0);
            if (photoViewer.ShowDialog() == DialogResult.OK && photoViewer.Tag is List<PictureInfo>)
            {
                var fillPhotos = photoViewer.Tag as List<PictureInfo>;
                FillPhotos(fillPhotos);
                if (PhotoModified != null)
                {
                    PhotoModified();
                }
            }
        }

        /// <summary>
        /// Used for a newly chosen file. The label is appended at the end, numbered, and then
        /// selected and shown at once.
        /// </summary>
        private void Add(string fullPath)
        {
            var linkLabel = CreateLinkLabel();
            linkLabel.Tag = new PictureInfo { FullPath = fullPath };
            flpImg.Controls.Add(linkLabel);
            // Numbers the labels before the click handler is attached. The third label gets text
            // "3" and PicIndex 2.
            UpdateView(flpImg.Controls);
            linkLabel.Click += lnkPic_Click;
            ShowNewView(linkLabel);
        }

        private LinkLabel CreateLinkLabel()
        {
            // AutoSize with small side margins lets the numbered labels sit next to each other in
            // the flow panel.
            return new System.Windows.Forms.LinkLabel() { AutoSize = true, Margin = new Padding(2, 0, 2, 0) };
        }

        /// <summary>
        /// Used while FillPhotos rebuilds the strip. Null entries are skipped, and the preview is
        /// not loaded here.
        /// </summary>
        private void Add(PictureInfo pictureInfo)
        {
            if (pictureInfo == null)
            {
                return;
            }
            var linkLabel = CreateLinkLabel();
            linkLabel.Tag = pictureInfo;
            flpImg.Controls.Add(linkLabel);
            UpdateView(flpImg.Controls);
            // Each added label becomes current, so after a batch the last one is selected until
            // FillPhotos selects and shows the first. The preview is loaded only there: Mono's
            // PictureBox cannot start a second load while one is running.
            currentLinkLabel = linkLabel;
            linkLabel.Click += lnkPic_Click;
        }

        private void lnkPic_Click(object sender, EventArgs e)
        {
            ShowNewView(sender);
        }

        /// <summary>
        /// Takes an object so that click senders and flpImg.Controls[0] can be passed directly;
        /// anything that is not a LinkLabel is ignored. The recolouring casts every child to
        /// LinkLabel, which holds because only the Add methods fill flpImg.
        /// </summary>
        private void ShowNewView(object sender)
        {
            if (!(sender is LinkLabel))
            {
                return;
            }
            var linkLabel = sender as LinkLabel;
            currentLinkLabel = linkLabel;
            if (linkLabel.Tag is PictureInfo)
            {
                // If the Tag is not a PictureInfo, the preview keeps its previous image, but the
                // label still becomes current.
                picImg.ImageLocation = (linkLabel.Tag as PictureInfo).FullPath;
            }
            foreach (Control control in flpImg.Controls)
            {
                ((LinkLabel)control).LinkColor = Color.Blue;
            }
            linkLabel.LinkColor = Color.Red;
        }

        /// <summary>
        /// The list holds the tagged objects themselves, not copies. Each one's PicIndex is
        /// rewritten to its label position, so an index set by Edit's default is corrected here.
        /// </summary>
        public List<PictureInfo> GetPictureInfo()
        {
            var pictureInfos = new List<PictureInfo>();
            PictureInfo pictureInfo = null;
            Control control = null;            
            for (var i = 0; i < flpImg.Controls.Count; i++)
            {
                control = flpImg.Controls[i];
                if (control.Tag is PictureInfo)
                {
                    pictureInfo = control.Tag as PictureInfo;
                    pictureInfo.PicIndex = i;
                    pictureInfos.Add(pictureInfo);
                }
            }
            return pictureInfos;
        }

        /// <summary>
        /// Does nothing without a selection. The new PictureInfo keeps its default PicIndex until
        /// UpdateView or GetPictureInfo next runs.
        /// </summary>
        private void Edit(string fullPath)
        {
            if (currentLinkLabel != null)
            {
                ValidatePhotoSize(fullPath);
                currentLinkLabel.Tag = new PictureInfo { FullPath = fullPath };
                ShowNewView(currentLinkLabel);
            }
        }

        /// <summary>
        /// Removes the selected label, selects the first remaining one or clears the preview, and
        /// then renumbers. Deleting "2" of three labels leaves "1" and "2" with PicIndex 0 and 1.
        /// </summary>
        private void Delete()
        {
            var control = currentLinkLabel;
            flpImg.Controls.Remove(control);
            if (flpImg.Controls.Count > 0)
            {
                ShowNewView(flpImg.Controls[0]);
            }
            else
            {
                currentLinkLabel = null;
                picImg.ImageLocation = null;
            }

            UpdateView(flpImg.Controls);
        }

        /// <summary>
        /// 检查图片尺寸
        /// </summary>
        /// <param name="fullPath">图片路径</param>
        private void ValidatePhotoSize(string fullPath)
        {
            // The configured limit is in units of 1024 bytes. A missing or unparsable value falls
            // back to 122880, which is 125829120 bytes. A value of "500" gives a limit of 512000
            // bytes.
            var fileInfo = new FileInfo(fullPath);
            long imgSize;
            if (!long.TryParse(AppConfig.GetConfig("AppConfig", "Basic", "ImgSize"), out imgSize))
            {
                imgSize = 122880;
            }
            if (fileInfo.Length > imgSize * 1024)
            {
                // Source and target are the same path, so compression overwrites the original
                // file. An exception counts as failure; its logging is itself guarded, so only the
                // size error below escapes.
                var imageCompress = false;
                try
                {
                    imageCompress = ComModule.Commom.ImageCompress.ChangeImage(fullPath, imgSize * 1024, fullPath);
                }
                catch (Exception x)
                {
                    try
                    {
                        Log.WriteLog(x);
                    }
                    catch
                    { }
                }

                if (!imageCompress)
                {
                    throw new Exception("图片文件超过指定大小");
                }
            }
        }

        /// <summary>
        /// 更新视图
        /// </summary>
        private void UpdateView(System.Windows.Forms.Control.ControlCollection collection)
        {
            // Label text is 1-based and PicIndex is 0-based, both taken from the position in the
            // collection.
            for (var i = 0; i < collection.Count; i++)
            {
                var control = collection[i];
                control.Text = (i + 1).ToString();
                if (control.Tag is PictureInfo)
                {
                    ((PictureInfo)control.Tag).PicIndex = i;
                }
            }
            ChangeButtonEnabled(collection.Count);
        }

        private void ChangeButtonEnabled(int photoCount)
        {
            // The same cap as btnAdd_Click. The next four buttons depend only on there being at
            // least one picture; the watermark and open-folder buttons are not switched here.
            if (photoCount < 9 && photoCount < MaxPicCount)
            {
                btnAdd.Enabled = true;
            }
            else
            {
                btnAdd.Enabled = false;
            }
            btnDelete.Enabled = photoCount == 0 ? false : true;
            btnEdit.Enabled = photoCount == 0 ? false : true;
            btnLargePhoto.Enabled = photoCount == 0 ? false : true;
            btnPicOrder.Enabled = photoCount == 0 ? false : true;
        }

        /// <summary>
        /// Public counterpart of btnLargePhoto_Click. It returns true only when the viewer returns
        /// OK with a list and the strip has been rebuilt, and it raises no event.
        /// </summary>
        public bool LargePhoto(int itemId)
        {
            var tempLinkLabel = currentLinkLabel;
            if (currentLinkLabel == null)
            {
                return false;
            }
            var pictureInfo = currentLinkLabel.Tag as PictureInfo;
            if (tempLinkLabel == null ||
                pictureInfo == null ||
                string.IsNullOrEmpty(pictureInfo.FullPath) ||
                !File.Exists(pictureInfo.FullPath))
            {
                return false;
            }

            var photoViewer = new PhotoViewerView(GetPictureInfo(), pictureInfo.PicIndex, 0);
            if (photoViewer.ShowDialog() == DialogResult.OK && photoViewer.Tag is List<PictureInfo>)
            {
                var fillPhotos = photoViewer.Tag as List<PictureInfo>;
                FillPhotos(fillPhotos);
                return true;
            }
            return false;                     
        }

        /// <summary>
        /// Clears the preview and the labels first, so null or empty input leaves an empty strip.
        /// Sort reorders the caller's list in place.
        /// </summary>
        public void FillPhotos(List<PictureInfo> lstPictureInfo)
        {
            picImg.ImageLocation = null;
            flpImg.Controls.Clear();
            if (lstPictureInfo != null && lstPictureInfo.Count > 0)
            {
                lstPictureInfo.Sort(new ComparerPicIndexForList());
                foreach (var pictureInfo in lstPictureInfo)
                {
                    Add(pictureInfo);                    
                }

                // Renumbers in sorted order, so input PicIndex values 2, 5, 9 become 0, 1, 2. The
                // first label is then selected and shown.
                UpdateView(flpImg.Controls);
                // 默认显示首张图
                if (flpImg.Controls.Count > 0)
                {
                    ShowNewView(flpImg.Controls[0]);                    
                }
            }
            // Also runs for empty input, disabling every count-dependent button except Add.
            ChangeButtonEnabled(flpImg.Controls.Count);
        }

        private void btnPicWatermark_Click(object sender, EventArgs e)
        {
            var tempLinkLabel = currentLinkLabel;
            if (currentLinkLabel == null)
            {
                return;
            }
            var pictureInfo = currentLinkLabel.Tag as PictureInfo;
            if (tempLinkLabel == null ||
                pictureInfo == null ||
                string.IsNullOrEmpty(pictureInfo.FullPath) ||
                !File.Exists(pictureInfo.FullPath))
            {
                return;
            }

            // Same flow as the large-photo button, with the viewer's third argument set to 1.
            var photoViewer = new PhotoViewerView(GetPictureInfo(), pictureInfo.PicIndex, 1);
            if (photoViewer.ShowDialog() == DialogResult.OK && photoViewer.Tag is List<PictureInfo>)
            {
                var fillPhotos = photoViewer.Tag as List<PictureInfo>;
                FillPhotos(fillPhotos);
                if (PhotoModified != null)
                {
                    PhotoModified();
                }
            }
        }

        private void btnPicOrder_Click(object sender, EventArgs e)
        {
            var tempLinkLabel = currentLinkLabel;
            if (currentLinkLabel == null)
            {
                return;
            }
            var pictureInfo = currentLinkLabel.Tag as PictureInfo;
            if (tempLinkLabel == null ||
                pictureInfo == null ||
                string.IsNullOrEmpty(pictureInfo.FullPath) ||
                !File.Exists(pictureInfo.FullPath))
            {
                return;
            }

            // Same flow with argument 2. IsDisposed is checked so that a viewer already disposed
            // is never shown.
            var photoViewer = new PhotoViewerView(GetPictureInfo(), pictureInfo.PicIndex, 2);
            if (!photoViewer.IsDisposed && photoViewer.ShowDialog() == DialogResult.OK && photoViewer.Tag is List<PictureInfo>)
            {
                var fillPhotos = photoViewer.Tag as List<PictureInfo>;
                FillPhotos(fillPhotos);
                if (PhotoModified != null)
                {
                    PhotoModified();
                }
            }
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            if (currentLinkLabel == null)
            {
                return;
            }

            var tempLinkLabel = currentLinkLabel;
            var pictureInfo = currentLinkLabel.Tag as PictureInfo;
            if (tempLinkLabel == null ||
                pictureInfo == null ||
                string.IsNullOrEmpty(pictureInfo.FullPath) ||
                !File.Exists(pictureInfo.FullPath))
            {
                return;
            }

            try
            {
                // Takes the text before the last backslash: "C:\\imgs\\a.jpg" gives "C:\\imgs",
                // which the shell opens. A path with no backslash makes Substring throw, and that
                // is only logged.
                var fileDir = pictureInfo.FullPath.Substring(0, pictureInfo.FullPath.LastIndexOf("\\"));
                if (Directory.Exists(fileDir))
                {
                    System.Diagnostics.Process.Start(fileDir);
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// The selection shared by every action. It is null when nothing is selected and is set by
        /// Add(PictureInfo), ShowNewView and Delete.
        /// </summary>
        private LinkLabel currentLinkLabel;

        /// <summary>
        /// Creates a new address view on each call and attaches the three handlers that fill
        /// _imageLocation.
        /// </summary>
        private void ReplaceVideoPic()
        {
            var networkImageAddressView = new Renrafen.Tool.ComModule.Item.View.UCL.NetworkImageAddressView();
            networkImageAddressView.OnClickBtnOk += new Item.View.UCL.NetworkImageAddressView.OnClickBtnOkEventHandler(workIamge_OnClickBtnOk);
            networkImageAddressView.OnClickBtnCancle += new Item.View.UCL.NetworkImageAddressView.OnClickBtnCancleEventHandler(workIamge_OnClickBtnCancle);
            networkImageAddressView.OnClickBtnLocalVideoPic += new Item.View.UCL.NetworkImageAddressView.OnClickBtnLocalVideoPicEventHandler(workIamge_OnClickBtnLocalVideoPic);
            networkImageAddressView.ShowView(true);
        }

        /// <summary>
        /// Written only by the three handlers below; cancel clears it, and OK or local picture
        /// store the chosen address.
        /// </summary>
        private string _imageLocation = string.Empty;

        private void workIamge_OnClickBtnCancle()
        {
            _imageLocation = string.Empty;
            this.Visible = true;
        }

        private void workIamge_OnClickBtnOk(string picUrl)
        {
            _imageLocation = picUrl;
            this.Visible = true;
        }

        private void workIamge_OnClickBtnLocalVideoPic(string picUrl)
        {
            _imageLocation = picUrl;
            this.Visible = true;
        }

        /// <summary>
        /// 下载图片
        /// </summary>
        private string DownloadNetworkIamge(string url)
        {
            try
            {
                var imgOperator = new ComModule.Commom.ImageOperator();
                // Returns the local path from DownLoadPicture; any exception is logged and turned
                // into an empty string for ImageFullPath.
                return imgOperator.DownLoadPicture(url, null, 60000, 60000);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Orders by ascending PicIndex. List.Sort is not stable, so entries with equal indexes may
    /// change their relative order, and a null entry would throw.
    /// </summary>
    class ComparerPicIndexForList : IComparer<PictureInfo>
    {
        public int Compare(PictureInfo x, PictureInfo y)
        {
            if (x.PicIndex > y.PicIndex)
            { return 1; }  
            else if (x.PicIndex == y.PicIndex)
            { return 0; }                      
            else
            { return -1; }
        }
    }
}
