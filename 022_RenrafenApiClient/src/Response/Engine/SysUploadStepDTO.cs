/*
 * One upload step read from XML: ids that tie it to a parent, a system and a parent operation, an
 * index number, a URL with a full-match flag, a name, and switches for downloading frames and
 * images, clearing the cache and publishing, plus publish and modify times.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Engine
{
    [Serializable]
    public class SysUploadStepDTO : BaseDTO
    {

        [XmlElement("Parentid")]
        public int Parentid { get; set; }

        [XmlElement("Indexnum")]
        public int Indexnum { get; set; }

        [XmlElement("Id")]
        public int Id { get; set; }

        [XmlElement("Sysid")]
        public int Sysid { get; set; }

        [XmlElement("Parentopeid")]
        public int Parentopeid { get; set; }

        [XmlElement("Contenttype")]
        public int Contenttype { get; set; }

        [XmlElement("Overtimedefaultstep")]
        public int Overtimedefaultstep { get; set; }

        [XmlElement("Opeaftersteploaded")]
        public int Opeaftersteploaded { get; set; }

        /// <summary>
        /// Bool elements must hold XML boolean text, that is true, false, 1 or 0, or XmlSerializer
        /// throws while reading the step.
        /// </summary>
        [XmlElement("Downloadframes")]
        public bool Downloadframes { get; set; }

        [XmlElement("Downloadimage")]
        public bool Downloadimage { get; set; }

        [XmlElement("Url")]
        public string Url { get; set; }

        [XmlElement("Urlfullmatch")]
        public bool Urlfullmatch { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("Clearcache")]
        public bool Clearcache { get; set; }

        [XmlElement("Ispub")]
        public bool Ispub { get; set; }

        /// <summary>
        /// DateTime elements need XML date-time text; an empty element makes deserialization throw
        /// instead of yielding a default.
        /// </summary>
        [XmlElement("Pubtime")]
        public DateTime Pubtime { get; set; }

        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        [XmlElement("Del")]
        public int Del { get; set; }

        [XmlElement("Isend")]
        public bool Isend { get; set; }

        [XmlElement("Dataopetype")]
        public int Dataopetype { get; set; }

    }
}
