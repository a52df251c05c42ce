/*
 * Holds a tool code for a service and copies it to each data-access object registered with the
 * service. It also walks base properties breadth-first with a queue, expanding each dequeued
 * property into its children. Derived services call RegisterDao for their data-access objects
 * before setting ToolCode, because the setter only pushes the value to objects already in the
 * list.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ItemCheck.Service
{
    public class CommonBaseService
    {
        /// <summary>
        /// 注册service中所有的dao对象
        /// </summary>
        /// <param name="dao"></param>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            // The list keeps registration order and does not filter duplicates, so an object
            // registered twice is assigned the tool code twice.
            _daoList.Add(dao);
        }

        /// <summary>
        /// toolcode
        /// </summary>
        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                // Only objects already in the list receive the value. A data-access object
                // registered later keeps its own ToolCode until this property is set again.
                _toolCode = value;
                //设置dao对象的基础属性
                foreach (ICommonDaoBase dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }
        private string _toolCode = null;
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        /// <summary>
        /// 所有基础属性校验
        /// </summary>
        /// <param name="item"></param>
        /// <param name="result"></param>
        public void CheckBasePorerty(Sp_item item, string result)
        {
            //当前维度的所有基础属性
            IList<Sys_sysProperty> proterys = new List<Sys_sysProperty>();
            //循环队列
            Queue<Sys_sysProperty> queue = new Queue<Sys_sysProperty>();
            if (proterys != null)
            { 
                for (int i=0;i<proterys.Count;i++)
                { 
                    //表中符合条件属性入队列
                    queue.Enqueue(proterys[i]);
                }
            }
            //当前属性
            Sys_sysProperty currentProperty = null;
            //当前属性的所有子属性
            IList<Sys_sysProperty> childProterys = null;
            // Children go to the back of the queue, so every property of one level is handled
            // before any of its children. The loop ends once a dequeue leaves the queue empty and
            // adds nothing.
            while(queue.Count > 0)
            {
                currentProperty = queue.Dequeue();
                if (IsChildProperty(currentProperty, null))
                {
                    childProterys = GetChildProperty(currentProperty, null);
                    // A null child list is treated like an empty one: nothing is queued for that
                    // property.
                    if (childProterys != null)
                    { 
                        //循环子属性入队列
                        for (int i = 0; i < childProterys.Count; i++)
                        {
                            queue.Enqueue(childProterys[i]);
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// 根据当前属性对象和属性值判断该属性是否有子属性
        /// </summary>
        /// <param name="currentProperty"></param>
        /// <returns></returns>
        private bool IsChildProperty(Sys_sysProperty currentProperty, string propertyValue)
        { 
            return true;
        }

        /// <summary>
        /// 当前属性的子属性
        /// </summary>
        /// <param name="currentProperty"></param>
        /// <returns></returns>
        private IList<Sys_sysProperty>GetChildProperty(Sys_sysProperty currentProperty, string propertyValue)
        {
            IList<Sys_sysProperty> proterys = new List<Sys_sysProperty>();

            return proterys;
        }

    }
}
