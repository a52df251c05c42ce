/*
 * Presenter contract for the conversion result page: Start, OnBeforeStep, NextStep and OnRestart
 * move through the flow, and the GetSpitem overloads fetch items by name, by name plus an
 * integrity value, or by id.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IPresenter
{
    /// <summary>
    /// 处理主图详情（转换结果）页面
    /// </summary>
    public interface IQuaveZaTransDetailResultPresenter : IPresenterBase
    {
        void Start();

        void OnBeforeStep();

        void NextStep();

        void OnModifyItem(IList<int> itemIdList, int itemId, int shopId);

        void OnDeleteItem(int id);

        IList<Sp_item> GetSpitem(string searchName, int integrity);

        IList<Sp_item> GetSpitem(string searchName);

        Sp_item GetSpitem(int itemId);

        void UpdateSpitem(Sp_item item);

        void OnRestart();
    }
}
