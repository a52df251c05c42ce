/*
 * Produces HTML table rows for an item's child properties so a form can show them when a parent
 * property value is chosen. Property definitions and their value lists come from the shared
 * product data by sort id. Each row becomes a select, checkbox group or text box, depending on the
 * property's value type. GetDefaultValue returns a property value's default as a pipe-terminated
 * string. Stock counts are passed on to a lazily created item service.
 */
using System;
using System.Linq;
using System.Text;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using System.Data;
using System.Web;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.IDao;

namespace Renrafen.Tool.ComModule.Item.Service
{
    /// <summary>
    /// Alibaba商品属性Service类
    /// </summary>
    class PropertyAlibabaService : CommonBaseService, IPropertyAlibabaService
    {
        /// <summary>
        /// Holds the lazily created item service; it stays null until ItemAlibabaService is first
        /// read.
        /// </summary>
        private IItemAlibabaService _temAlibabaService = null;

        /// <summary>
        /// 获取子属性列表
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="parentPropertyId"></param>
        /// <param name="parentPropertyValue"></param>
        /// <returns></returns>
        public string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue)
        {
            // A sort id of 0 or less yields no HTML without any lookup.
            if (sortId <= 0)
            {
                return string.Empty;
            }

            StringBuilder htmlBuilder = new StringBuilder();
            DataTable propertyDt = ToolServer.ProductData.GetPropertyDtBySortId(sortId);
            DataRow[] propDataRow = null;
            if (propertyDt != null && propertyDt.Rows.Count > 0)
            {
                // Only non-sale properties whose parent id and parent value match are chosen,
                // ordered by keys. Single quotes are doubled for the filter expression, so "a'b"
                // becomes parentPropertyValue='a''b', and a null value matches an empty one.
                propDataRow = propertyDt.Select(string.Format("parentId={0} and parentPropertyValue='{1}' and issellpro=0", parentPropertyId, (parentPropertyValue ?? string.Empty).Replace("'", "''")), "keys asc");
            }

            if (propDataRow == null || propDataRow.Length <= 0)
            {
                return string.Empty;
            }

            // Without any value rows for the sort, no HTML is produced, even when child properties
            // exist.
            DataTable propValueDt = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
            if (propValueDt == null || propValueDt.Rows.Count <= 0)
            {
                return string.Empty;
            }

            // These variables are reset or overwritten for each property row in the loop.
            int propValue = 0;
            string propName = string.Empty;
            bool allowNull = true;
            bool allowInput = true;
            string guide = string.Empty;
            string titleClass = string.Empty;
            string controlClass = string.Empty;
            int valueType = 0;
            bool hasChild = false;
            bool isStandardProduct = false;
            string propValueName = string.Empty;
            DataRow[] valueDataRow = null;
            foreach (DataRow dr in propDataRow)
            {
                propValue = DataConvert.ToInt(dr["id"]);
                propName = dr["name"].ToString();
                allowNull = DataConvert.ToBoolean(dr["allowNull"]);
                // allowInput is true for every row, so every select gets the keyPropClass
                // attribute.
                allowInput = true;
                // Value rows for this property, sorted by name, feed the select options and
                // checkboxes.
                valueDataRow = propValueDt.Select("propertyId=" + propValue, "name asc");

                // Required properties get an orange asterisk and the notAllowNull class.
                // titleClass applies only to selects, and controlClass only to text boxes.
                if (allowNull)
                {
                    guide = string.Empty;//非必选
                    titleClass = string.Empty;
                    controlClass = "class='textBox'";
                }
                else
                {
                    guide = "<span class='orange'>*</span>";
                    titleClass = "class='notAllowNull'";
                    controlClass = "class='textBox notAllowNull'";
                }

                // Every row has the childProp class and carries the parent's id, so the client can
                // find the rows that belong to one parent; checkbox rows also get chkBoxGroup.
                htmlBuilder.Append("<tr class='childProp");
                valueType = DataConvert.ToInt(dr["valueType"]);
                if (valueType == (int)ValueType.CheckBox)//复选框
                {
                    htmlBuilder.Append(" chkBoxGroup");
                }

                htmlBuilder.Append("' parentId='" + parentPropertyId + "'>");
                htmlBuilder.Append("<td nowrap='nowrap'>" + guide + "<label for='prop_" + propValue + "'>" + propName + ":</label></td>");

                // Value types other than select, checkbox and input produce only the label cell.
                switch (valueType)
                {
                    case (int)ValueType.Select:
                        //查看数据源中此propeptyValue是否有子属性
                        hasChild = false;
                        // If any value of the select has child properties, the select is marked
                        // and calls findChildProperty on change, so choosing a value loads the
                        // next level.
                        for (int i = 0; i < valueDataRow.Length; i++)
                        {
                            if (Convert.ToBoolean(valueDataRow[i]["hasChildProperty"]))
                            {
                                hasChild = true;
                                break;
                            }
                        }
                        htmlBuilder.Append("<td><select id='prop_" + propValue + "' name='cp_" + propValue + "' " + titleClass);
                        if (hasChild)
                        {
                            htmlBuilder.Append(" hasChildSelect='true' onchange='findChildProperty(this);' ");
                        }
                        if (allowInput)
                        {
                            htmlBuilder.Append(" keyPropClass='true' ");
                        }
                        htmlBuilder.Append(">");
                        // The first option has an empty value, so the form can tell when nothing
                        // has been chosen.
                        htmlBuilder.Append("<option value='' style='color:#999;'>请选择</option>");
                        for (int i = 0; i < valueDataRow.Length; i++)
                        {
                            htmlBuilder.Append("<option value='" + valueDataRow[i]["value"].ToString() + "'");
                            if (Convert.ToBoolean(valueDataRow[i]["hasChildProperty"]))
                            {
                                htmlBuilder.Append(" class='hasChildProperty'");
                            }
                            // A DBNull standard product flag counts as false.
                            isStandardProduct = valueDataRow[i]["isStandardProduct"] != DBNull.Value && Convert.ToBoolean(valueDataRow[i]["isStandardProduct"]);
                            if (isStandardProduct)
                            {
                                htmlBuilder.Append(" standardProduct='true' ");
                            }
                            htmlBuilder.Append(">" + valueDataRow[i]["name"].ToString() + "</option>");
                        }
                        htmlBuilder.Append("</select></td>");
                        break;
                    case (int)ValueType.CheckBox:
                        htmlBuilder.Append("<td class='tdPropValue'>");
                        for (int i = 0; i < valueDataRow.Length; i++)
                        {
                            hasChild = Convert.ToBoolean(valueDataRow[i]["hasChildProperty"]);
                            propValueName = valueDataRow[i]["value"].ToString();
                            // Each value becomes its own checkbox, and all of them share the name
                            // cp_{propertyId}. Ids join the property id and value, so property 5
                            // with value 12 gives prop_5_12.
                            htmlBuilder.Append("<div  style='WIDTH: 200px' class='chkboxWrap'><input type='checkbox' id='prop_" + propValue + "_" + propValueName + "' name='cp_" + propValue + "' value='" + propValueName + "' ");
                            if (hasChild)
                            {
                                htmlBuilder.Append(" class='hasChildProperty' ");
                            }
                            htmlBuilder.Append(" />");
                            htmlBuilder.Append("<label for='prop_" + propValue + "_" + propValueName + "'>" + valueDataRow[i]["name"].ToString() + "</label></div>");
                        }
                        htmlBuilder.Append("</td>");
                        break;
                    case (int)ValueType.Input:
                        // retName carries the property name with the typed value.
                        htmlBuilder.Append("<td class='tdPropValue'><input type='text' id='prop_" + propValue + "' name='cp_" + propValue + "' retName='" + propName + "' " + controlClass + "/></td>");
                        break;
                }
                htmlBuilder.Append("</td></tr>");
            }

            // Rows are concatenated in the filter's order; the result is empty when no child
            // property matched.
            return htmlBuilder.ToString();
        }

        /// <summary>
        /// 获取默认值
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="propertyId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetDefaultValue(int sortId, string propertyId, string value)
        {
            // The property id arrives as text and is converted before the lookup.
            int propID = DataConvert.ToInt(propertyId);
            Sys_productDefaultValue defaultValueModel = ToolServer.ProductData.GetDefaultValue(propID, value);
            if (defaultValueModel == null)
            {
                return string.Empty;
            }

            string returnValue = string.Empty;
            string tDefaultValue = defaultValueModel.Defaultvalue;
            // The result is always pipe-terminated. For example, a default of "10" gives "10|", an
            // empty default gives "noDefaultValue|", and no default record gives an empty string.
            if (!string.IsNullOrEmpty(tDefaultValue))
            {
                returnValue = returnValue + tDefaultValue + "|";
            }
            else
            {
                returnValue += "noDefaultValue|";
            }
            return returnValue;
        }

        #region 原ItemService方法

        /// <summary>
        /// 商品Service类
        /// </summary>
        private IItemAlibabaService ItemAlibabaService
        {
            get
            {
                // Created on first use and reused afterwards. ToolCode is copied only at creation,
                // so a later change to this service's ToolCode does not reach it.
                if (_temAlibabaService == null)
                {
                    _temAlibabaService = ObjectGetter.GetService<IItemAlibabaService>();
                    _temAlibabaService.ToolCode = ToolCode;
                }
                return _temAlibabaService;
            }
        }

        /// <summary>
        /// 获取sku中最小的库存数
        /// </summary>
        /// <param name="sellProInfos"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetCanSellCount(string sellProInfos, int itemId)
        {
            // Delegates to the item service, which works out the count from the sale property info
            // and item id.
            return ItemAlibabaService.GetCanSellCount(sellProInfos, itemId);
        }

        #endregion
    }
}
