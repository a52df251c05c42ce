/*
 * Generates the HTML rows for the child sell properties that fall under one value of a parent
 * property in a system category. The category's property table is filtered by parent id and parent
 * value, and each matching child's values are taken from the property-value table, both fetched
 * through ToolServer.ProductData. Each child becomes a table row with a select, checkboxes or a
 * text input according to valueType. Options with further children are tagged hasChildProperty,
 * and selects containing them call findChildProperty when changed. Nothing is kept between calls.
 */
using System;
using System.Linq;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Data;
using Newtonsoft.Json;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Item.IService;

namespace Renrafen.Tool.ComModule.Item.Service
{
    /// <summary>
    /// 淘宝销售属性编辑服务
    /// </summary>
    class SellPropertyTaobaoService : CommonBaseService, ISellPropertyTaobaoService
    {
        /// <summary>
        /// 获取子关键属性选择框
        /// </summary>
        /// <param name="sortId">商品对应的系统分类</param>
        /// <param name="parentPropertyId">父属性原始平台id</param>
        /// <param name="parentPropertyValue">父属性原始值</param>
        /// <returns></returns>
        public string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue)
        {
            // A sortId of zero or less gives an empty string at once.
            if (sortId <= 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            DataTable dtProp = ToolServer.ProductData.GetPropertyDtBySortId(sortId);
            DataRow[] drsChildProp = null;
            if (dtProp != null && dtProp.Rows.Count > 0)
            {
                // A null parent value is treated as empty and single quotes are doubled for the
                // filter literal; for example, Men's becomes 'Men''s'. Rows are sorted by keys
                // ascending.
                drsChildProp = dtProp.Select(string.Format("parentId={0} and parentPropertyValue='{1}'", parentPropertyId, (parentPropertyValue ?? string.Empty).Replace("'", "''")), "keys asc");
            }
            // No table or no matching children returns an empty string.
            if (drsChildProp == null || drsChildProp.Length <= 0)
            {
                return string.Empty;
            }
            // Loaded once per call, after children are confirmed, and shared by every child in the
            // loop.
            DataTable dtPropValue = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
            if (dtPropValue == null || dtPropValue.Rows.Count <= 0)
            {
                return string.Empty;
            }
            int childPropertyId = 0;
            string childPropertyName=string.Empty;
            bool isAllowNull = true;//是否可以为空
            bool isKey = true;//是否是关键属性
            // Class for the text input: textBox, with notAllowNull added for required properties.
            string tdLableClass = string.Empty;//td lable第三个td显示的class,spn节点文本后面的class属性
            // Holds the orange asterisk placed before a required property's label.
            string lableKeyPorpClass = string.Empty;//必填属性的label显示class
            // Holds class='notAllowNull' for a required property's select tag, and is empty
            // otherwise.
            string lableKeyPropClass = string.Empty;//非必填属性的label显示class
            int valueType=0;//属性的值类型
            bool hasChildSelect = false;//该属性是否还有其他的关键子属性
            bool haschildProperty = false;//该属性的属性值时候还有在下面的属性
            string thisPropertyValue=string.Empty;//这个属性的属性值
            DataRow[] drsChildPropValue = null;//孙子属性的属性值
            // Each working variable is set in the pass before it is read, so rows stay independent
            // of each other.
            foreach (DataRow drChildProp in drsChildProp)
            {
                childPropertyId = DataConvert.ToInt(drChildProp["id"]);
                childPropertyName = drChildProp["name"].ToString();
                isAllowNull = DataConvert.ToBoolean(drChildProp["allowNull"]);
                // Reset to true on every pass, so every select gets keyPropClass='true'.
                isKey = true;
                // This child's values by name; none still yields the row, with just the
                // placeholder or an empty cell.
                drsChildPropValue = dtPropValue.Select("propertyId=" + childPropertyId, "name asc");
                // allowNull sets the asterisk, the select class and the text input class in one
                // step.
                if (isAllowNull)
                {
                    lableKeyPorpClass = string.Empty;
                    lableKeyPropClass = string.Empty;
                    tdLableClass = "class='textBox'";
                }
                else
                {
                    lableKeyPorpClass = "<span class='orange'>*</span>";
                    lableKeyPropClass = "class='notAllowNull'";
                    tdLableClass = "class='textBox notAllowNull'";
                }
                // The row carries childProp, chkBoxGroup for multiple choice, and the parent
                // property id in parentId.
                sb.Append("<tr class='childProp");
                valueType = DataConvert.ToInt(drChildProp["valueType"]);
                if (valueType == 1)
                {
                    sb.Append(" chkBoxGroup");
                }
                sb.Append("' parentId='").Append(parentPropertyId).Append("'>");
                sb.Append("<td nowrap='nowrap'>").Append(lableKeyPorpClass).Append("<label for='prop_").Append(childPropertyId).Append("'>").Append(childPropertyName).Append(":</label></td>");
                // A valueType outside 0 to 2 writes no value cell.
                switch (valueType)
                {
                    // Single choice: the scan ends at the first value that has child properties.
                    case 0://单选
                        hasChildSelect = false;
                        for (int j = 0; j < drsChildPropValue.Length; j++)
                        {
                            if (Convert.ToBoolean(drsChildPropValue[j]["hasChildProperty"]))
                            {
                                hasChildSelect = true;
                                break;
                            }
                        }
                        sb.Append("<td><select id='prop_").Append(childPropertyId).Append("' name='cp_").Append(childPropertyId).Append("' ").Append(lableKeyPropClass);
                        // The onchange hook calling findChildProperty is added only when such a
                        // value exists.
                        if (hasChildSelect)
                        {
                            sb.Append(" hasChildSelect='true' onchange='findChildProperty(this);' ");
                        }
                        if (isKey)
                        {
                            sb.Append(" keyPropClass='true' ");
                        }
                        sb.Append(">");
                        // An empty-valued placeholder is always the first option.
                        sb.Append("<option value='' style='color:#999;'>请选择</option>");
                        for (int o = 0; o < drsChildPropValue.Length; o++)
                        {
                            sb.Append("<option value='" + drsChildPropValue[o]["value"].ToString() + "'");
                            if (Convert.ToBoolean(drsChildPropValue[o]["hasChildProperty"]))
                            {
                                sb.Append(" class='hasChildProperty'");
                            }
                            // A DBNull isStandardProduct counts as false.
                            bool isStandard = (drsChildPropValue[o]["isStandardProduct"] != DBNull.Value && Convert.ToBoolean(drsChildPropValue[o]["isStandardProduct"]));
                            if (isStandard)
                            {//如果是标准品
                                sb.Append(" standardProduct='true' ");
                            }
                            sb.Append(">"+drsChildPropValue[o]["name"].ToString()+"</option>");
                        }
                        sb.Append("</select></td>");
                        break;
                    // Multiple choice: all checkboxes share the name cp_{id}, with ids of the form
                    // prop_{id}_{value}, for example prop_31_7.
                    case 1://多选
                        sb.Append("<td class='tdPropValue'>");
                        for (int p = 0; p < drsChildPropValue.Length; p++)
                        {
                            haschildProperty = Convert.ToBoolean(drsChildPropValue[p]["hasChildProperty"]);
                            thisPropertyValue = drsChildPropValue[p]["value"].ToString();
                            sb.Append("<div  style='WIDTH: 200px' class='chkboxWrap'><input type='checkbox' id='prop_" + childPropertyId + "_" + thisPropertyValue + "' name='cp_" + childPropertyId + "' value='" + thisPropertyValue + "' ");
                            if (haschildProperty)
                            {
                                sb.Append(" class='hasChildProperty' ");
                            }
                            sb.Append(" />");
                            sb.Append("<label for='prop_" + childPropertyId + "_" + thisPropertyValue + "'>" + drsChildPropValue[p]["name"].ToString() + "</label></div>");
                        }
                        sb.Append("</td>");
                        break;
                    // Text entry: the input is named cp_{id}, with the property name in retName.
                    case 2://输入
                        sb.Append("<td class='tdPropValue'><input type='text' id='prop_" + childPropertyId + "' name='cp_" + childPropertyId + "' retName='" + childPropertyName + "' " + tdLableClass + "/></td>");
                        break;
                }
                sb.Append("</td></tr>");
            }
            return sb.ToString();
        }
    }
}
