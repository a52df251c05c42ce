/*
 * Holds one uploaded image's ID and URL, read from the image_id and image_url fields through the
 * Xml element names.
 */
using System.Xml.Serialization;

namespace ObdeBex.Response.Image
{
    /// <summary>
    /// 上传后的图片：ID和地址
    /// </summary>
    public class ImageUploadResponseChild
    {
        [XmlElement("image_id")]
        public string ImageId { get; set; }

        [XmlElement("image_url")]
        public string ImageUrl { get; set; }
    }
}
