/*
 * Get response whose items are GrdSelectedSortColumnDTO records; it adds no members.
 */
using System;

namespace Renrafen.ApiClient.Response.Grid
{
    [Serializable()]
    public class GetGrdSelectedSortColumnListResponse : BaseGetResponse<GrdSelectedSortColumnDTO>
    {
    }
}
