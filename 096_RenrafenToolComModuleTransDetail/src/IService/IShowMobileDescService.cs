/*
 * Declares a lookup that turns a list of item ids into a list of mobile description view entities
 * for display.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IService
{
    public interface IShowMobileDescService : ICommonServiceBase
    {
        /// <summary>
        /// 一一对应
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        List<MobileDescViewEntity> GetMobileDescViewEntityList(List<int> itemIdList);
    }
}
