/*
 * Keeps one connection's host, user name, password and token in private fields on a
 * ViewEntityBase, read and written through plain get/set method pairs.
 */
using Renrafen.ToolBox.Common;

namespace ConnectionModels;

internal class ConnectionInfo : ViewEntityBase
{
    private string host;

    public string GetHost() => host;

    public void SetHost(string value) => host = value;

    private string userName;

    public string GetUserName() => userName;

    public void SetUserName(string value) => userName = value;

    private string password;

    public string GetPassword() => password;

    public void SetPassword(string value) => password = value;

    private string token;

    public string GetToken() => token;

    /// <summary>
    /// The value is stored as given, and GetToken returns null until a token is set.
    /// </summary>
    public void SetToken(string value) => token = value;
}
