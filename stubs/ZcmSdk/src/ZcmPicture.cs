// Stand-in for the Zcm (招财猫) picture-space SDK (Open.Zcm): putting a picture into a folder of the
// signed-in space (added for 016 ComModule.PicMove's ZcmPicMoveService).
using System;
using System.IO;
using StandIn;

namespace Open.Zcm
{
    /// <summary>
    /// Uploads into the space kept by ZcmService: the picture is stored in the store folder's
    /// sub-folder dirFullPath; its address is http://img.myzcm.com/&lt;dirFullPath&gt;/&lt;file&gt;.
    /// </summary>
    public static class ZcmPicture
    {
        /// <summary>
        /// Stores the picture and returns its address; null when the space is not signed in (no
        /// store folder) or the folder does not exist. A name already in the folder gets a number.
        /// </summary>
        public static string UploadPic(string dirFullPath, string fileName, byte[] data)
        {
            if (data == null || data.Length == 0 || string.IsNullOrEmpty(fileName) || !Directory.Exists(ZcmService.Folder))
            {
                return null;
            }
            string relative = (dirFullPath ?? string.Empty).Trim('/');
            string folder = Path.Combine(ZcmService.Folder, relative.Replace('/', Path.DirectorySeparatorChar));
            if (!Directory.Exists(folder))
            {
                return null;
            }
            lock (StoreFiles.SyncRoot)
            {
                string name = Path.GetFileName(fileName);
                string path = Path.Combine(folder, name);
                for (int i = 1; File.Exists(path); i++)
                {
                    name = Path.GetFileNameWithoutExtension(fileName) + "_" + i + Path.GetExtension(fileName);
                    path = Path.Combine(folder, name);
                }
                File.WriteAllBytes(path, data);
                return "http://img.myzcm.com/" + (relative.Length == 0 ? string.Empty : relative + "/") + Uri.EscapeDataString(name);
            }
        }
    }
}
