/*
 * Carries the settings for a batch change to item names: the source rows, the prefix, suffix,
 * find, replace and new-name texts, and a ChangeTypeEnum value. Its first member is None, so None
 * is the default.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    public class NameViewEntity : ViewEntityBase
    {
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        public ChangeTypeEnum ChangeType { get; set; }

        public String Prefix { get; set; }

        public String Suffix { get; set; }

        public String FindText { get; set; }

        public String ReplaceText { get; set; }

        public String NewItemName { get; set; }

        public enum ChangeTypeEnum
        {
            None,

            Add,

            FindAndReplace,

            ReplaceAll
        }
    }
}
