// Stand-in for the Facebook SDK's ILoginResult: what a login hands to its callback.
namespace Facebook.Unity
{
    public interface ILoginResult
    {
        AccessToken AccessToken { get; }
    }
}
