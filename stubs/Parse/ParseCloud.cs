// Stand-in for the Parse SDK's ParseCloud: calls the game's cloud functions on the in-memory ParseServer.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
    public static class ParseCloud
    {
        /// <summary>Runs the named function with the current user as the caller; an unknown name faults.</summary>
        public static Task<T> CallFunctionAsync<T>(string name, IDictionary<string, object> parameters)
        {
            ParseUser user = ParseUser.CurrentUser;
            var args = parameters == null ? new Dictionary<string, object>() : new Dictionary<string, object>(parameters);
            Task<T> task = Task.Run(() => (T)ParseServer.CallFunction(name, args, user));
            UnityEngine.EngineDriver.Track(task);
            return task;
        }
    }
}
