/*
 * Serializable list response typed to GrdSortableColunmsDTO items, adding no members to
 * BaseGetResponse.
 */
using System;
using Renrafen.ApiClient.Response.Grid;
namespace Renrafen.ApiClient.Response.Grid
{
    [Serializable]
    public class GetGrdSortableColunmsListResponse : BaseGetResponse<GrdSortableColunmsDTO>
    {
    }
}
