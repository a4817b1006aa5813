// Stand-in for the Parse SDK's ParseQuery<T>: equality constraints answered by the in-memory ParseServer.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
    public class ParseQuery<T> where T : ParseObject
    {
        private readonly string className;
        private readonly List<KeyValuePair<string, object>> constraints;

        public ParseQuery(string className) : this(className, new List<KeyValuePair<string, object>>())
        {
        }

        private ParseQuery(string className, List<KeyValuePair<string, object>> constraints)
        {
            this.className = className;
            this.constraints = constraints;
        }

        /// <summary>A new query that also needs key to equal value ("objectId" is the id; a ParseObject matches by id).</summary>
        public ParseQuery<T> WhereEqualTo(string key, object value)
        {
            var more = new List<KeyValuePair<string, object>>(constraints);
            more.Add(new KeyValuePair<string, object>(key, value));
            return new ParseQuery<T>(className, more);
        }

        /// <summary>The first stored match; faults with ErrorCode.ObjectNotFound when none matches.</summary>
        public Task<T> FirstAsync()
        {
            Task<T> task = Task.Run(() => (T)ParseServer.First(className, constraints));
            UnityEngine.EngineDriver.Track(task);
            return task;
        }
    }
}
