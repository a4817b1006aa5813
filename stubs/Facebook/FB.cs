// Stand-in for the Facebook SDK's FB class: signs in one stand-in account, in this process.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result);

    public static class FB
    {
        /// <summary>The Facebook user id of the stand-in account.</summary>
        public const string StandInUserId = "10000000000001";

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            if (onInitComplete != null)
                onInitComplete();
        }

        public static void ActivateApp()
        {
        }

        /// <summary>Signs in the stand-in account (new token, expiring a day ahead) and calls back at once.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            AccessToken.CurrentAccessToken = new AccessToken(Guid.NewGuid().ToString("N"), StandInUserId, DateTime.Now.AddDays(1));
            Console.WriteLine("[facebook] login " + StandInUserId + " (" + string.Join(", ", permissions) + ")");
            if (callback != null)
                callback(new LoginResult(AccessToken.CurrentAccessToken));
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
            Console.WriteLine("[facebook] logout");
        }

        private class LoginResult : ILoginResult
        {
            public LoginResult(AccessToken token)
            {
                AccessToken = token;
            }

            public AccessToken AccessToken { get; private set; }
        }
    }
}
