/*
 * Holds paging state for a result list in the same dictionary-backed style as ItemEntity. Each
 * count property reads a lowercase camel-case key from _updata through DataConvert.ToInt, with a
 * fixed default, and writes back under that key. HasPrePage and HasNextPage are read-only and
 * derived from CurrentPageIndex and TotalPage on every read.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ItemQuery.Entity
{
    public class PageEntity
    {
        public Dictionary<string, Object> _updata;

        public PageEntity()
        {
            _updata = new Dictionary<string, object>();
        }

        public int PageCount
        {
            get
            {
                if (_updata.ContainsKey("pageCount"))
                {
                    return DataConvert.ToInt(_updata["pageCount"]);
                }
                return 0;
            }
            set
            {
                _updata["pageCount"] = value;
            }
        }

        public int ItemCount
        {
            get
            {
                if (_updata.ContainsKey("itemCount"))
                {
                    return DataConvert.ToInt(_updata["itemCount"]);
                }
                return 0;
            }
            set
            {
                _updata["itemCount"] = value;
            }
        }

        /// <summary>
        /// Defaults to 11 while TotalPage defaults to 10, so an empty PageEntity reports a current
        /// page beyond the total.
        /// </summary>
        public int CurrentPageIndex
        {
            get
            {
                if (_updata.ContainsKey("currentPageIndex"))
                {
                    return DataConvert.ToInt(_updata["currentPageIndex"]);
                }
                return 11;
            }
            set
            {
                _updata["currentPageIndex"] = value;
            }
        }

        public int CurrentItemCount
        {
            get
            {
                if (_updata.ContainsKey("currentItemCount"))
                {
                    return DataConvert.ToInt(_updata["currentItemCount"]);
                }
                return 0;
            }
            set
            {
                _updata["currentItemCount"] = value;
            }
        }

        public int TotalPage
        {
            get
            {
                if (_updata.ContainsKey("totalPage"))
                {
                    return DataConvert.ToInt(_updata["totalPage"]);
                }
                return 10;
            }
            set
            {
                _updata["totalPage"] = value;
            }
        }

        /// <summary>
        /// True for every index except exactly 1, including 0 and negatives. With no entries the
        /// index reads 11, so this returns true.
        /// </summary>
        public bool HasPrePage
        {
            get
            {
                if (CurrentPageIndex == 1)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// False only when CurrentPageIndex equals TotalPage exactly. A current page beyond the
        /// total, such as the defaults 11 and 10, still gives true, and so does page 1 with
        /// TotalPage 0.
        /// </summary>
        public bool HasNextPage
        {
            get
            {
                if (CurrentPageIndex == TotalPage)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
