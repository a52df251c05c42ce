/*
 * Presenter for the add-keywords dialog. ShowView remembers the keywords the user already has and
 * opens the dialog. Page lookups pass straight to the service. On save, AddUserKeyWord uploads the
 * new words and then marks the old and new words together as selected.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Autofac;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.ComModule.ItemFilter.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.ItemFilter.View;
namespace Renrafen.Tool.ComModule.ItemFilter.Presenter
{
    class AddKeyWordsPresenter : CommonBasePresenter,IAddKeyWordsPresenter
    {
        private IAddKeyWordsService _service;
        private AddKeyWordsView _view;

        IList<string> keywords = new List<string>();

        public AddKeyWordsPresenter(IAddKeyWordsService service, AddKeyWordsView view)
        {
            _service = service;
            this.RegisterService(_service);
            _view =  new AddKeyWordsView();
            _view.AddKeyWordsPresenter = this;
        }

        public DialogResult ShowView(int sysId, IList<string> userOrikeyword)
        {
            keywords = userOrikeyword;
            return _view.ShowView(sysId);
        }


        public IList<Gather_keyWord> GetGatherKeyWord(int sysId, string keyName, int pageIndex, int pageSize, out int totalPage)
        {
            return _service.GetGatherKeyWord(sysId, keyName, pageIndex, pageSize, out totalPage);
        }

        /// <summary>
        /// Uploads only the new names. It then appends the existing keywords to keyName itself, so
        /// the caller's list grows. The whole list goes to UpdateUserKeyWordSelected, and its
        /// true/false result is returned.
        /// </summary>
        public bool AddUserKeyWord(int sysId, IList<string> keyName)
        {
            _service.AddUserKeyWord(sysId, keyName);
            foreach(var str in keywords)
            {
                keyName.Add(str);
            }
            return _service.UpdateUserKeyWordSelected(sysId, keyName);
        }
    }
}
