/*
 * Collects the results for one search word. Scalar values live in _updata behind typed properties,
 * while item lists are kept per page number in a separate private dictionary. AddItemList stores
 * or replaces a page's list and GetItemList reads it back, and the matched item is stored whole
 * under searchItem. Success reads true until it is set, or until AddItemList catches an exception,
 * which also copies the exception's message into Error.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ItemQuery.Entity
{
    public class WordOrderDetailEntity
    {
        public Dictionary<string, Object> _updata;
        /// <summary>
        /// Both dictionaries must exist before any member runs, since every property and list
        /// method reads one of them without a null check.
        /// </summary>
        public WordOrderDetailEntity()
        {
            _updata = new Dictionary<string, object>();
            _keyPageItems = new Dictionary<int, List<ItemEntity>>();
        }

        /// <summary>
        /// The property name Wrod maps to the lowercase key word.
        /// </summary>
        public String Wrod
        {
            get
            {
                if (_updata.ContainsKey("word"))
                {
                    return DataConvert.ToString(_updata["word"]);
                }
                return "";
            }
            set
            {
                _updata["word"] = value;
            }
        }

        public int SearchItemPageIndex
        {
            get
            {
                if (_updata.ContainsKey("PageIndex"))
                {
                    return DataConvert.ToInt(_updata["PageIndex"]);
                }
                return 11;
            }
            set
            {
                _updata["PageIndex"] = value;
            }
        }
        public int SearchItemIndex
        {
            get
            {
                if (_updata.ContainsKey("Index"))
                {
                    return DataConvert.ToInt(_updata["Index"]);
                }
                return 0;
            }
            set
            {
                _updata["Index"] = value;
            }
        }

        public string SearchItemOrder
        {
            get
            {
                if (_updata.ContainsKey("order"))
                {
                    return DataConvert.ToString(_updata["order"]);
                }
                return "10页之后";
            }
            set
            {
                _updata["order"] = value;
            }
        }

        public String SuggestWord
        {
            get
            {
                if (_updata.ContainsKey("suggestWord"))
                {
                    return DataConvert.ToString(_updata["suggestWord"]);
                }
                return "";
            }
            set
            {
                _updata["suggestWord"] = value;
            }
        }

        public String TermFrequency
        {
            get
            {
                if (_updata.ContainsKey("termFrequency"))
                {
                    return DataConvert.ToString(_updata["termFrequency"]);
                }
                return "";
            }
            set
            {
                _updata["termFrequency"] = value;
            }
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
        /// Reads true when no success entry exists, so failure shows only after it is written
        /// explicitly.
        /// </summary>
        public bool Success
        {
            get
            {
                if (_updata.ContainsKey("success"))
                {
                    return DataConvert.ToBoolean(_updata["success"]);
                }
                return true;
            }
            set
            {
                _updata["success"] = value;
            }
        }
        public String Error
        {
            get
            {
                if (_updata.ContainsKey("error"))
                {
                    return DataConvert.ToString(_updata["error"]);
                }
                return "";
            }
            set
            {
                _updata["error"] = value;
            }
        }

        private Dictionary<int, List<ItemEntity>> _keyPageItems;
        /// <summary>
        /// Returns the stored list by reference, so changes to it show up in this object. For an
        /// unknown page it returns a new empty list that is not stored, so items added to that list
        /// are not kept.
        /// </summary>
        public List<ItemEntity> GetItemList(int pageIndex)
        {
            if (_keyPageItems.ContainsKey(pageIndex))
            {
                return _keyPageItems[pageIndex];
            }
            return new List<ItemEntity>();
        }

        /// <summary>
        /// Replaces any list already held for pageIndex, so a second call for page 2 discards the
        /// first list. The caller's list is kept by reference, not copied, and a null list is
        /// stored as given.
        /// </summary>
        public bool AddItemList(int pageIndex, List<ItemEntity> items)
        {
            try
            {
                if (_keyPageItems.ContainsKey(pageIndex))
                {
                    _keyPageItems[pageIndex] = items;
                }
                else
                {
                    _keyPageItems.Add(pageIndex, items);
                }
                return true;
            }
            catch(Exception ex)
            {
                // On an exception the message goes to Error and Success becomes false before false
                // is returned, so callers can check either the return value or the entity's state.
                Error = ex.Message;
                Success = false;
                return false;
            }
        }

        /// <summary>
        /// Read back with as, so a stored value of another type reads as null. When unset, each
        /// read returns a new empty ItemEntity that is not stored, so setting its properties leaves
        /// this object unchanged.
        /// </summary>
        public ItemEntity SearchItem
        {
            get
            {
                if (_updata.ContainsKey("searchItem"))
                {
                    return (_updata["searchItem"] as ItemEntity);
                }
                return new ItemEntity();
            }
            set
            {
                _updata["searchItem"] = value;
            }
        }


    }
}
