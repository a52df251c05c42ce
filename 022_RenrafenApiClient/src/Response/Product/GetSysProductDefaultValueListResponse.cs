/*
 * Serializable list response typed to SysProductDefaultValueDTO items, adding no members to
 * BaseGetResponse.
 */
using System;
using Renrafen.ApiClient.Response.Product;
namespace Renrafen.ApiClient.Response.Product
{
    [Serializable]
    public class GetSysProductDefaultValueListResponse : BaseGetResponse<SysProductDefaultValueDTO>
    {
    }

}
