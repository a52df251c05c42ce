/*
 * Code service contract: source rows for item ids, a check of the user's options that returns a
 * string, a preview produced through an out list, and save.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    interface ICodePaipaiService : ICommonServiceBase
    {
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);
        string CheckUserOpt(CodePaipaiViewEntity viewEntity);
        void GetPreviewResult(CodePaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList);
        void SaveChange(CodePaipaiViewEntity viewEntity);
    }
}
