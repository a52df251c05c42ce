/*
 * Splits a free-form address into province, city and district by matching its start against the
 * shared district data, one level at a time. GetArea walks at most three levels. At each level it
 * asks for the children of the last match and lets FindAtStart choose the longest full or short
 * name at the start of the remaining text. The walk stops at the first level with no match, so a
 * result can be partial.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Print.Common
{
    /// <summary>
    /// 从地址中取出省、市、区（淘宝的地区数据，与发件人界面的地区选择相同）
    /// </summary>
    public static class CommonArea
    {
        /// <summary>
        /// 淘宝的系统编号
        /// </summary>
        private const int SysId = 1;

        /// <summary>
        /// 按地址开头依次找出省、市、区，找到的名称写入province、city、area（找不到的不变）
        /// </summary>
        /// <param name="address">地址，如“浙江省杭州市西湖区文三路1号”</param>
        /// <returns>地址开头的地区部分，如“浙江省杭州市西湖区”；地址去掉它就是街道地址</returns>
        public static string GetArea(string address, ref string province, ref string city, ref string area)
        {
            // A null address becomes empty, and surrounding spaces are trimmed so the first
            // district name can match at index 0.
            string rest = (address ?? string.Empty).Trim();
            string region = string.Empty;
            // The first lookup uses parent id 0; each later level uses the Id of the district just
            // matched.
            int parentId = 0;
            for (int level = 0; level < 3; level++)
            {
                string matched;
                Sys_sysDistrict district = FindAtStart(ToolServer.BaseData.GetDistrictByParentId(SysId, parentId), rest, out matched);
                if (district == null)
                {
                    // On a miss the loop ends, so later levels are not tried and their ref
                    // arguments keep the values the caller passed in. For example, if only the
                    // province is found, city and area are left untouched.
                    break;
                }
                if (level == 0)
                {
                    province = district.District;
                }
                else if (level == 1)
                {
                    city = district.District;
                }
                else
                {
                    area = district.District;
                }
                region += matched;
                // Cutting off the matched text, full or short, lets the next level match at the
                // start of the rest. For example, in 浙江杭州市西湖区 the short name 浙江 matches the
                // province, and 杭州市 is then tried as a city.
                rest = rest.Substring(matched.Length);
                parentId = district.Id;
            }
            return region;
        }

        /// <summary>
        /// 地址开头的地区：全称（“浙江省”），或去掉“省”“市”“区”“县”的简称（“浙江”）
        /// </summary>
        private static Sys_sysDistrict FindAtStart(IList<Sys_sysDistrict> districtList, string address, out string matched)
        {
            matched = string.Empty;
            Sys_sysDistrict found = null;
            // Without a district list nothing matches, and matched stays empty.
            if (districtList == null)
            {
                return null;
            }
            foreach (Sys_sysDistrict district in districtList)
            {
                string name = district.District;
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                // The short name drops one trailing 省, 市, 区 or 县 only when the name is longer than
                // two characters. A two-character name therefore stays whole instead of shrinking
                // to one character.
                string shortName = name.Length > 2 && "省市区县".IndexOf(name[name.Length - 1]) >= 0 ? name.Substring(0, name.Length - 1) : name;
                // The full name is tested first; the short name is only a fallback when the full
                // name is not at the start.
                string text = address.StartsWith(name) ? name : (address.StartsWith(shortName) ? shortName : null);
                // 取最长的匹配（全称优先于简称）
                if (text != null && text.Length > matched.Length)
                {
                    matched = text;
                    found = district;
                }
            }
            return found;
        }
    }
}
