/*
 * Wraps an uploadable file that is either backed by a local FileInfo or given as an in-memory name
 * and byte array. The constructors validate their inputs, and the getters fill missing values
 * lazily and cache them. GetFileName takes the full path, GetContent reads the whole file once,
 * and GetMimeType sniffs the type from the content.
 */
using System;
using System.IO;

namespace ObdeBex
{
    /// <summary>
    /// 表示可以上传的文件．
    /// 文件来源可以是本地文件，也可以是通过数据流传输的文件．
    /// </summary>
    public class FileItem
    {
        private string fileName;
        private string mimeType;
        private byte[] content;
        private FileInfo fileInfo;

        /// <summary>
        /// 根据指定的文件信息创建本地文件上传对象．
        /// </summary>
        /// <param name="fileInfo">本机上的文件信息对象</param>
        public FileItem(FileInfo fileInfo)
        {
            // Rejects a missing file up front; the path constructor also lands here, though new
            // FileInfo throws earlier on a null or empty path.
            if (fileInfo == null || !fileInfo.Exists)
            {
                throw new ArgumentException("fileInfo is null or not exists!");
            }
            this.fileInfo = fileInfo;
        }

        /// <summary>
        /// 根据指定的本机文件路径创建文件上传对象．
        /// </summary>
        /// <param name="filePath">本机文件路径</param>
        public FileItem(string filePath) : this(new FileInfo(filePath)) { }

        /// <summary>
        /// 根据指定的文件名称及其数据，创建文件上传对象。
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <param name="content">文件数据</param>
        public FileItem(string fileName, byte[] content)
        {
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
            // An empty array is rejected the same way as null, so an in-memory item holds at least
            // one byte.
            if (content == null || content.Length == 0) throw new ArgumentNullException("content");

            this.fileName = fileName;
            this.content = content;
        }

        /// <summary>
        /// 根据指定的文件名称、其数据及其 <see cref="MimeType" />，创建文件上传对象。
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <param name="content">文件数据</param>
        /// <param name="mimeType">
        /// 文件对应的 <see cref="MimeType"/>。例如：image/jpeg
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// 如果提供的文件名称或其数据为空，或者其 <see cref="MimeType"/> 为空，则会引发此异常。
        /// </exception>
        public FileItem(string fileName, byte[] content, string mimeType) : this(fileName, content)
        {
            // The chained constructor validates name and content first, so those errors take
            // precedence over an empty mimeType.
            if (string.IsNullOrEmpty(mimeType)) throw new ArgumentNullException("mimeType");

            this.mimeType = mimeType;
        }

        /// <summary>
        /// 获取文件名称，如果是本地文件，则带完整路径．
        /// </summary>
        /// <returns>文件名称</returns>
        public string GetFileName()
        {
            // 本地文件的文件名，带完整路径
            if (this.fileName == null && this.fileInfo != null && this.fileInfo.Exists)
            {
                this.fileName = this.fileInfo.FullName;
            }
            return this.fileName;
        }

        /// <summary>
        /// 获取此文件的 <see cref="MimeType"/>。
        /// </summary>
        /// <returns>此文件的 <see cref="MimeType"/>。</returns>
        public string GetMimeType()
        {
            // Sniffing needs the bytes, so for a local file this call also triggers the file read
            // in GetContent.
            if (this.mimeType == null)
            {
                // 未指定，则通过文件内容判断
                this.mimeType = MUtils.GetMimeType(this.GetContent());
            }

            return this.mimeType;
        }

        /// <summary>
        /// 获取此文件的数据。
        /// </summary>
        /// <returns>此文件的数据。</returns>
        public byte[] GetContent()
        {
            // 本地文件，以本地文件内容作为数据源
            if (this.content == null && this.fileInfo != null && this.fileInfo.Exists)
            {
                // Loads the whole file into one buffer sized to the stream length and caches it,
                // so later calls skip the disk.
                using (FileStream fs = this.fileInfo.OpenRead())
                {
                    this.content = new byte[fs.Length];
                    fs.Read(this.content, 0, this.content.Length);
                }
            }
            return this.content;
        }
    }
}
