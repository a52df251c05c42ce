/*
 * Data holders for an Alibaba batch row: an item id, name and edit state, plus a list of
 * NeedEditEntity entries that each pair a key and display name with a current and an edited value.
 */
using System;
using System.Collections.Generic;

using Renrafen.Tool.ComModule.Batch;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    public class AlibabaViewEntity
    {

        public Int32 ItemId { get; set; }

        public String ItemName { get; set; }
        public List<NeedEditEntity> NeedEditEntityList { get; set; }
        public EditStateEnum EditState { get; set; }
    }
    public class NeedEditEntity
    {
        public Int32 KeyId { get; set; }
        public String ShowName { get; set; }
        public string CurrentValue { get; set; }
        public String EditedValue { get; set; }
    }
}
