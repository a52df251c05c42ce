/*
 * Response with a single IsOk flag, read from an element named after the property.
 */
using System;

namespace Renrafen.ApiClient.Response.User
{
    [Serializable()]
    public class UpdateUserResponse : BaseResponseForSop
    {

        public bool IsOk { get; set; }
    }
}
