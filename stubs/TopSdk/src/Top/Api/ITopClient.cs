// Stand-in for the Taobao TOP SDK: the client contract.
namespace Top.Api
{
    public interface ITopClient
    {
        T Execute<T>(ITopRequest<T> request) where T : TopResponse;

        T Execute<T>(ITopRequest<T> request, string session) where T : TopResponse;
    }
}
