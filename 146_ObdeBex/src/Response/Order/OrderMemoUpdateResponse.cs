using System.Xml.Serialization;
namespace ObdeBex.Response.Order
{
    ///<summary>
    /// TOP API: kdt.trade.memo.update response.
    /// </summary> 
    public class OrderMemoUpdateResponse : MResponse
    {
    }
}
