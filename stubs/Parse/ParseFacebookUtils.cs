// Stand-in for the Parse SDK's ParseFacebookUtils: logs in (or creates) the Parse user linked to a Facebook id.
using System;
using System.Threading.Tasks;

namespace Parse
{
    public static class ParseFacebookUtils
    {
        public static Task<ParseUser> LogInAsync(string userId, string accessToken, DateTime expiration)
        {
            Task<ParseUser> task = Task.Run(() => ParseServer.FacebookLogIn(userId, accessToken, expiration));
            UnityEngine.EngineDriver.Track(task);
            return task;
        }
    }
}
