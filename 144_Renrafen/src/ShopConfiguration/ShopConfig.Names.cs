namespace ShopConfiguration;

/// <summary>
/// The same fields under the names other callers use.
/// </summary>
internal partial class ShopConfig
{
    /// <summary>
    /// Same as SetRemark: the shop record's Remark.
    /// </summary>
    public void SetShopType(string value) => SetRemark(value);

    /// <summary>
    /// Same as SetRemark: the refresh token of an authorization that was exchanged just now (the
    /// old shop views stored it as the view entity's Remark; ShopSyncService saves it as the shop's
    /// Remark).
    /// </summary>
    public void SetAutoAuthToken(string value) => SetRemark(value);

    /// <summary>
    /// Same as SetAutoAuthToken.
    /// </summary>
    public void SetRefreshToken(string value) => SetRemark(value);

    /// <summary>
    /// Same as SetAutoAuthToken.
    /// </summary>
    public void SetAccessToken2(string value) => SetRemark(value);
}
