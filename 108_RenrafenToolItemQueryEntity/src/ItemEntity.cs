/*
 * Represents one item result as a bag of named values. Each typed property of ItemEntity reads and
 * writes one entry of the shared _updata dictionary, so values put straight into the dictionary
 * and values set through properties are the same data. Getters convert whatever object is stored
 * through DataConvert into the property's type, and return a fixed default when the key is absent.
 * Setters store the typed value under that same key. ItemPictureEntity is a separate holder for
 * three images and does not use the dictionary.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Drawing;

namespace Renrafen.Tool.ItemQuery.Entity
{
    /// <summary>
    /// Keys are plain strings matched exactly by the default case-sensitive comparer. Several
    /// differ in case or spelling from the property name (onlineKey, SoldQuntity, cid), so code
    /// that writes _updata directly must use these exact keys.
    /// </summary>
    public class ItemEntity
    {
        /// <summary>
        /// Public store behind every property. An entry may hold any object type because getters
        /// convert it on each read. Removing a key makes its property return its default instead of
        /// throwing.
        /// </summary>
        public Dictionary<string, Object> _updata;

        public ItemEntity()
        {
            _updata = new Dictionary<string, object>();
        }

        /// <summary>
        /// Returns 11 when no PageIndex entry exists, unlike the other numeric properties here,
        /// which default to 0 or 1. WordOrderDetailEntity.SearchItemPageIndex uses the same key
        /// name and the same default in its own dictionary.
        /// </summary>
        public int PageIndex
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

        public int Index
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

        /// <summary>
        /// Stored under the lowercase key onlineKey, so an entry named OnlineKey is not seen here.
        /// </summary>
        public string OnlineKey
        {
            get
            {
                if (_updata.ContainsKey("onlineKey"))
                {
                    return DataConvert.ToString(_updata["onlineKey"]);
                }
                return "";
            }
            set
            {
                _updata["onlineKey"] = value;
            }
        }

        /// <summary>
        /// When unset, returns the fixed text 10页之后 ("after page 10") rather than an empty string.
        /// WordOrderDetailEntity.SearchItemOrder has the same default but uses its own lowercase
        /// key, order.
        /// </summary>
        public string Order
        {
            get
            {
                if (_updata.ContainsKey("Order"))
                {
                    return DataConvert.ToString(_updata["Order"]);
                }
                return "10页之后";
            }
            set
            {
                _updata["Order"] = value;
            }
        }

        /// <summary>
        /// Pic, Title and LeftDelete each read as a dash when their key is absent. Values that are
        /// present go through DataConvert.ToString.
        /// </summary>
        public string Pic
        {
            get
            {
                if (_updata.ContainsKey("Pic"))
                {
                    return DataConvert.ToString(_updata["Pic"]);
                }
                return "-";
            }
            set
            {
                _updata["Pic"] = value;
            }
        }

        public string Title
        {
            get
            {
                if (_updata.ContainsKey("Title"))
                {
                    return DataConvert.ToString(_updata["Title"]);
                }
                return "-";
            }
            set
            {
                _updata["Title"] = value;
            }
        }

        /// <summary>
        /// Defaults to 1 when unset, not 0.
        /// </summary>
        public int SellerCredit
        {
            get
            {
                if (_updata.ContainsKey("SellerCredit"))
                {
                    return DataConvert.ToInt(_updata["SellerCredit"]);
                }
                return 1;
            }
            set
            {
                _updata["SellerCredit"] = value;
            }
        }

        /// <summary>
        /// Defaults to true when unset, so an item with no IsTmall entry reads as one; IsNewProduct
        /// below defaults to false instead.
        /// </summary>
        public bool IsTmall
        {
            get
            {
                if (_updata.ContainsKey("IsTmall"))
                {
                    return DataConvert.ToBoolean(_updata["IsTmall"]);
                }
                return true;
            }
            set
            {
                _updata["IsTmall"] = value;
            }
        }

        public decimal Price
        {
            get
            {
                if (_updata.ContainsKey("Price"))
                {
                    return DataConvert.ToDecimal(_updata["Price"]);
                }
                return 0m;
            }
            set
            {
                _updata["Price"] = value;
            }
        }

        public int ViewSales
        {
            get
            {
                if (_updata.ContainsKey("ViewSales"))
                {
                    return DataConvert.ToInt(_updata["ViewSales"]);
                }
                return 0;
            }
            set
            {
                _updata["ViewSales"] = value;
            }
        }

        /// <summary>
        /// Getter and setter both use the key SoldQuntity exactly as spelled, so a value set
        /// through this property round-trips. An entry filled directly under SoldQuantity is
        /// ignored, and the property then reads 0.
        /// </summary>
        public int SoldQuantity
        {
            get
            {
                if (_updata.ContainsKey("SoldQuntity"))
                {
                    return DataConvert.ToInt(_updata["SoldQuntity"]);
                }
                return 0;
            }
            set
            {
                _updata["SoldQuntity"] = value;
            }
        }

        public int CollectCount
        {
            get
            {
                if (_updata.ContainsKey("CollectCount"))
                {
                    return DataConvert.ToInt(_updata["CollectCount"]);
                }
                return 0;
            }
            set
            {
                _updata["CollectCount"] = value;
            }
        }

        public string LeftDelete
        {
            get
            {
                if (_updata.ContainsKey("LeftDelete"))
                {
                    return DataConvert.ToString(_updata["LeftDelete"]);
                }
                return "-";
            }
            set
            {
                _updata["LeftDelete"] = value;
            }
        }

        public double GoodRatePercent
        {
            get
            {
                if (_updata.ContainsKey("GoodRatePercent"))
                {
                    return DataConvert.ToDouble(_updata["GoodRatePercent"]);
                }
                return 0;
            }
            set
            {
                _updata["GoodRatePercent"] = value;
            }
        }

        public double Description
        {
            get
            {
                if (_updata.ContainsKey("Description"))
                {
                    return DataConvert.ToDouble(_updata["Description"]);
                }
                return 0;
            }
            set
            {
                _updata["Description"] = value;
            }
        }

        public double Service
        {
            get
            {
                if (_updata.ContainsKey("Service"))
                {
                    return DataConvert.ToDouble(_updata["Service"]);
                }
                return 0;
            }
            set
            {
                _updata["Service"] = value;
            }
        }

        public double Delivery
        {
            get
            {
                if (_updata.ContainsKey("Delivery"))
                {
                    return DataConvert.ToDouble(_updata["Delivery"]);
                }
                return 0;
            }
            set
            {
                _updata["Delivery"] = value;
            }
        }

        public Boolean IsNewProduct
        {
            get
            {
                if (_updata.ContainsKey("IsNewProduct"))
                {
                    return DataConvert.ToBoolean(_updata["IsNewProduct"]);
                }
                return false;
            }
            set
            {
                _updata["IsNewProduct"] = value;
            }
        }

        /// <summary>
        /// Text with the default string "0" rather than empty, stored under the lowercase key cid.
        /// </summary>
        public string Cid
        {
            get
            {
                if (_updata.ContainsKey("cid"))
                {
                    return DataConvert.ToString(_updata["cid"]);
                }
                return "0";
            }
            set
            {
                _updata["cid"] = value;
            }
        }
    }

    /// <summary>
    /// Holds three System.Drawing images in auto-properties, all null until assigned. It keeps no
    /// dictionary and no reference to an ItemEntity.
    /// </summary>
    public class ItemPictureEntity
    {
        public Image Pic { set; get; }
        public Image SellerImage { set; get; }
        public Image NewProductImg { set; get; }
    }
}
