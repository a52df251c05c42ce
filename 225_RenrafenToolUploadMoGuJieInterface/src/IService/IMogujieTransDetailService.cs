/*
 * Service for transferring one item's details: TransDetail takes an Sp_item and a shop id and
 * returns a bool result.
 */
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Drawing;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.UploadMoGuJie.IService
{
    /// <summary>
    /// MogujieTransDetailService 的接口（成员取自实现类）
    /// </summary>
    public interface IMogujieTransDetailService : IServiceBase
    {
        /// <summary>
        /// The shop id is passed separately from the Sp_item, so the same item can be transferred
        /// for different shops.
        /// </summary>
        bool TransDetail(Sp_item spItem, int shopId);
    }
}
