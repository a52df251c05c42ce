/*
 * Holds the details of an uploaded picture read from XML: its numeric pic_id, its pic_uri text,
 * and its width, height and size as integers.
 */
using System;
using System.Xml.Serialization;

namespace ObdeBex.Domain.Image
{
    [Serializable]
    public class ImageUploadInfo : MObject
    {
        [XmlElement("pic_id")]
        public long PicId { get; set; }
        [XmlElement("pic_uri")]
        public string PicUri { get; set; }
        [XmlElement("width")]
        public int Width { get; set; }
        [XmlElement("height")]
        public int Height { get; set; }
        [XmlElement("size")]
        public int Size { get; set; }
    }
}
