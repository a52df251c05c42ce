/*
 * Maps an image upload reply onto two properties, which XmlSerializer binds to the info and
 * response elements.
 */
using System.Xml.Serialization;
using ObdeBex.Domain.Image;
namespace ObdeBex.Response.Image
{
    ///<summary>
    /// ImageUploadResponse.
    ///</summary> 
    public class ImageUploadResponse : MResponse
    {
        [XmlElement("info")]
        public ImageUploadInfo Info { get; set; }

        [XmlElement("response")]
        public ImageUploadResponseChild Response { get; set; }
    }
}
