// Stand-in for the SSFX open-platform SDK (SSFXSDK.Response): the answers, filled from the local store.
namespace SSFXSDK.Response
{
    /// <summary>
    /// The base of every answer: Code "0" on success, else an error code, its message and the
    /// answer's JSON text.
    /// </summary>
    public abstract class SSFXResponse
    {
        public string Code { get; set; }

        public string Msg { get; set; }

        public string Body { get; set; }
    }
}

namespace SSFXSDK.Response.SSFXItem
{
    public class SaveShopResponse : SSFXResponse
    {
    }

    /// <summary>
    /// The saved shops; they come in the Body.
    /// </summary>
    public class GetShopListResponse : SSFXResponse
    {
    }

    public class ItemGetDataResponse : SSFXResponse
    {
    }

    public class CreateItemRelationResponse : SSFXResponse
    {
    }
}
