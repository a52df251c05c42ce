/*
 * Serializes one 1688 property with Newtonsoft.Json. The JsonProperty attributes fix the JSON
 * field names, so renaming a C# property leaves the serialized form unchanged.
 */
using Newtonsoft.Json;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 1688属性序列化实体
    /// </summary>
    [JsonObject]
    public class PropertyItem
    {
        /// <summary>
        /// Nullable, so a property without an id serializes as null rather than 0.
        /// </summary>
        [JsonProperty("propertyId")]
        public int? PropertyId
        {
            get;
            set;
        }

        [JsonProperty("propertyName")]
        public string Name
        {
            get;
            set;
        }

        [JsonProperty("propertyValue")]
        public string Value
        {
            get;
            set;
        }

        /// <summary>
        /// NewName and CustomPropertyName map to newpropertyName and custompropertyName, which
        /// differ from the C# names.
        /// </summary>
        [JsonProperty("newpropertyName")]
        public string NewName { get; set; }

        [JsonProperty("custompropertyName")]
        public  string CustomPropertyName { get; set; }

        [JsonProperty("aliasname")]
        public string Aliasname
        {
            get;
            set;
        }

        [JsonProperty("picFile")]
        public string PicFile { get; set; }
    }
}
