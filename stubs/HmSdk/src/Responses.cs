// Stand-in for the HuiMai open-platform SDK (HmSdk.Response.Product): the answers; their data comes in the Body.
namespace HmSdk.Response.Product
{
    public class ShopResponse : VResponse
    {
    }

    public class AddItemResponse : VResponse
    {
    }

    public class GetAllItemResponse : VResponse
    {
    }

    public class CategoryResponse : VResponse
    {
    }

    public class GetFreightResponse : VResponse
    {
    }

    public class ImageUploadResponse : VResponse
    {
    }
}

namespace HmSdkClient
{
    /// <summary>
    /// The code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
