/*
 * Declares a class implementing IAPIAmazon that adds no members.
 */
using Renrafen.ToolBox.Tool;

namespace AmazonApi
{
    class AmazonToolApi : IAPIAmazon
    {
    }
}
