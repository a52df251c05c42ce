/*
 * Implements IAPIAmazon with no members beyond an empty parameterless constructor.
 */
using Amazon.Api.Request;
using Amazon.Api.Response;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class APIAmazon : IAPIAmazon
    {
        public APIAmazon()
        {

        }
    }
}
