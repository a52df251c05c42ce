using System.Collections.Generic;
using System.Data;

namespace FastJSON
{
    /// <summary>
    /// Used to create an ordered schema for DataSet persistance
    /// </summary>
    public sealed class DatasetSchema
    {
        /// <summary>
        /// A List, so the schema entries keep their order.
        /// </summary>
        public List<string> Info;
        public string Name;
    }
}
