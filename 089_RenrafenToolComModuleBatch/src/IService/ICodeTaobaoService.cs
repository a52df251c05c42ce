/*
 * Taobao code service contract: fetch source rows, check the user's options into a string, produce
 * preview rows through an out parameter, and save.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    interface ICodeTaobaoService : ICommonServiceBase
    {
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);
        string CheckUserOpt(CodeTaobaoViewEntity viewEntity);
        void GetPreviewResult(CodeTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList);
        void SaveChange(CodeTaobaoViewEntity viewEntity);
    }
}
