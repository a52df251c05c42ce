/*
 * Describes one file in an upgrade list. XmlSerializer fills it from the ID, UuidName, Name, Path,
 * Version, Md5, NeedReg, Size and FilePath elements. Each property reads and writes its own
 * private backing field with no checks. GetUpradeFileListResponse holds these objects in its
 * FileList array.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// 文件对象
    /// </summary>
    [Serializable]
    public class FileBean
    {
        private int id;
        private string uuidName;
        private string name;
        private string path;
        private string version;
        /// <summary>
        /// md5 holds whatever text the server sends; nothing in this class compares it with file
        /// contents.
        /// </summary>
        private string md5;
        /// <summary>
        /// needReg is an int, not a bool, and stays 0 when absent.
        /// </summary>
        private int needReg;
        /// <summary>
        /// A long, so sizes above the int range of about 2 GB fit.
        /// </summary>
        private long size;
        private string _filePath;



        [XmlElement("ID")]
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        [XmlElement("UuidName")]
        public string UuidName
        {
            get { return uuidName; }
            set { uuidName = value; }
        }
        [XmlElement("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        [XmlElement("Path")]
        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        [XmlElement("Version")]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        [XmlElement("Md5")]
        public string Md5
        {
            get { return md5; }
            set { md5 = value; }
        }
        [XmlElement("NeedReg")]
        public int NeedReg
        {
            get { return needReg; }
            set { needReg = value; }
        }
        [XmlElement("Size")]
        public long Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// FilePath has its own element, separate from Path.
        /// </summary>
        [XmlElement("FilePath")]
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
    }
}
