/*
 * Adds totalUseCount, read as an int, to the shared post reply fields.
 */
using System;
using System.Xml.Serialization;
using Renrafen.ApiClient;

namespace Renrafen.ApiClient.Service
{
    [Serializable]
    public class UpdateServiceUseRecordResponse : BaseResponseForPost
    {

        [XmlElement("totalUseCount")]
        public int TotalUseCount;
    }
}
