/*
 * Response listing UserDTO records read from a UserList element whose children are named UserDTO.
 */
using System;
using System.Collections.Generic;

namespace Renrafen.ApiClient.Response.User
{
    [Serializable()]
    public class GetUsersOfOrderServiceResponse : BaseResponseForSop
    {


        [System.Xml.Serialization.XmlArray("UserList")]
        [System.Xml.Serialization.XmlArrayItem("UserDTO")]
        public List<UserDTO> UserList
        {
            get;
            set;
        }
    }
}
