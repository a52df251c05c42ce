/*
 * Carries the state of mapping properties between a source category and a target category, each in
 * its own system: the system and category ids and names, both property lists and the chosen
 * target-to-source property pairs. A second dictionary of the same shape is kept for upload use
 * and is created lazily, so it can be filled without being assigned first.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.ViewEntity
{
    /// <summary>
    /// 传输类目属性
    /// </summary>
    public class TransSortPropertyViewEntity
    { 
         /// <summary>
        /// 源类目所在的系统Id
        /// </summary>
        public int SourceSysId { get; set; }

        /// <summary>
        /// 目标类目所在的系统Id
        /// </summary>
        public int TargetSysId { get; set; }

        /// <summary>
        /// 类目属性添加过程中，请求源类目的ID
        /// </summary>
        public int SourceSortId { get; set; }

        /// <summary>
        /// 类目属性添加过程中，请求源类目的Name
        /// </summary>
        public string SourceSortName { get; set; }

        /// <summary>
        /// 类目属性添加过程中，请求目的类目的ID
        /// </summary>
        public int TargetSortId { get; set; }

        /// <summary>
        /// 类目属性添加过程中，请求目的类目的Name
        /// </summary>
        public string TargetSortName { get; set; }


        /// <summary>
        /// 类目属性添加过程中，请求源类目对应的属性列表
        /// </summary>
        public IList<Sys_sysProperty> SourceSortProList { get; set; }

         /// <summary>
        /// 类目属性添加过程中，请求目标类目对应的属性列表
        /// </summary>
        public IList<Sys_sysProperty> TargetSortProList { get; set; }


        /// <summary>
        /// 类目属性添加，选取好对应关系后被转换为的字典，key:自己选择的类目属性，value:自己选择的匹配该类目属性的源类目属性
        /// </summary>
        public Dictionary<Sys_sysProperty, Sys_sysProperty> DicTarProAndSouPro { get; set; }


        /// <summary>
        /// 为了配合Upload模块，而生成的一份基本一摸一样的类目属性对应
        /// </summary>
        private Dictionary<Sys_sysProperty, Sys_sysProperty> uploadDicTarProAndSouPro = null;

        /// <summary>
        /// Reading never yields null: if nothing or null was assigned, the getter stores and
        /// returns a new empty dictionary, so later reads see that same instance.
        /// </summary>
        public Dictionary<Sys_sysProperty, Sys_sysProperty> UploadDicTarProAndSouPro
        {
            get 
            {
                if (uploadDicTarProAndSouPro == null)
                {
                    uploadDicTarProAndSouPro = new Dictionary<Sys_sysProperty, Sys_sysProperty>();
                }
                return uploadDicTarProAndSouPro; 
            }
            set 
            {
                uploadDicTarProAndSouPro = value;
            }
        }
    }
}
