/*
 * Reply type with no members beyond those of BaseResponseForPost.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    public class UpdateShortMsgSendCountResponse : BaseResponseForPost
    {
    }
}
