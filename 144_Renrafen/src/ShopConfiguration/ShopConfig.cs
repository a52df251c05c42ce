/*
 * Holds one shop's settings as a flat set of private fields on a ViewEntityBase, with no
 * validation, so nulls, empty text and negative numbers are stored exactly as given. Some values
 * use Get/Set method pairs and others use C# properties. Code that finds members by property
 * reflection sees only ShopName, AuthCode, Acount, AppKey, AppSecret, AwsSecret and SystemId. The
 * rest must be called as methods. No setter checks or changes any other field, so values can be
 * set in any order.
 */
using System.Drawing;
using Renrafen.ToolBox.Common;

namespace ShopConfiguration;

internal partial class ShopConfig : ViewEntityBase
{
    private bool enabled;

    public bool GetEnabled() => enabled;

    public void SetEnabled(bool value) => enabled = value;

    /// <summary>
    /// The unit for this value is not set here. It stays 0 until SetTimeout is called.
    /// </summary>
    private int timeout;

    public int GetTimeout() => timeout;

    public void SetTimeout(int value) => timeout = value;

    private string remark;

    public string GetRemark() => remark;

    public void SetRemark(string value) => remark = value;

    private string shopName;

    public string ShopName
    {
        get => shopName;
        set => shopName = value;
    }

    private string authCode;

    public string AuthCode
    {
        get => authCode;
        set => authCode = value;
    }

    private string account;

    /// <summary>
    /// Callers must use the name Acount. It reads and writes the field account.
    /// </summary>
    public string Acount
    {
        get => account;
        set => account = value;
    }

    private string appKey;

    public string AppKey
    {
        get => appKey;
        set => appKey = value;
    }

    private string appSecret;

    public string AppSecret
    {
        get => appSecret;
        set => appSecret = value;
    }

    private string awsSecret;

    public string AwsSecret
    {
        get => awsSecret;
        set => awsSecret = value;
    }

    /// <summary>
    /// Like limit and position, this is 0 until it is set.
    /// </summary>
    private int systemId;

    public int SystemId
    {
        get => systemId;
        set => systemId = value;
    }

    private int limit;

    public int GetLimit() => limit;

    public void SetLimit(int value) => limit = value;

    /// <summary>
    /// Only the Image reference is kept. Setting a new one leaves the previous image as it is,
    /// without copying or disposing it.
    /// </summary>
    private Image logo;

    public Image GetLogo() => logo;

    public void SetLogo(Image value) => logo = value;

    private string title;

    public string GetTitle() => title;

    public void SetTitle(string value) => title = value;

    private string description;

    public string GetDescription() => description;

    public void SetDescription(string value) => description = value;

    private int position;

    public int GetPosition() => position;

    public void SetPosition(int value) => position = value;

    private string category;

    public string GetCategory() => category;

    public void SetCategory(string value) => category = value;

    private string tag;

    public string GetTag() => tag;

    public void SetTag(string value) => tag = value;
}
