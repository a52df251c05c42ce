// Stand-in for the Taobao TOP SDK: a file sent with an upload request.
using System;
using System.IO;

namespace Top.Api.Util
{
    public class FileItem
    {
        private readonly string fileName;
        private readonly string filePath;
        private byte[] content;

        /// <summary>
        /// A file on disk; it is read when the request is executed.
        /// </summary>
        public FileItem(string filePath)
        {
            this.filePath = filePath;
            this.fileName = Path.GetFileName(filePath);
        }

        public FileItem(string fileName, byte[] content)
        {
            this.fileName = fileName;
            this.content = content;
        }

        public string GetFileName()
        {
            return this.fileName;
        }

        public byte[] GetContent()
        {
            if (this.content == null && this.filePath != null)
            {
                this.content = File.ReadAllBytes(this.filePath);
            }
            return this.content;
        }

        /// <summary>
        /// True when there is something to send: a non-empty content or an existing file.
        /// </summary>
        public bool IsValid()
        {
            return (this.content != null && this.content.Length > 0) || (this.filePath != null && File.Exists(this.filePath));
        }
    }
}
