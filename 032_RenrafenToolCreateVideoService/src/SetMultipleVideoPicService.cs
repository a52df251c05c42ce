/*
 * Holds only a settable ToolCode string for the multiple-video-picture step. It keeps no other
 * state and makes no dao calls.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IDao;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.CreateVideo.Service
{
    public class SetMultipleVideoPicService : ISetMultipleVideoPicService
    {
        public string ToolCode
        {
            get;
            set;
        }
    }

}
