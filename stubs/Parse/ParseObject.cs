// Stand-in for the Parse SDK's ParseObject: a class name, an id and fields, saved to the in-memory ParseServer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Parse
{
    public class ParseObject
    {
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public ParseObject(string className)
        {
            ClassName = className;
        }

        public string ClassName { get; private set; }

        public string ObjectId { get; internal set; }

        public object this[string key]
        {
            get { lock (fields) { return fields[key]; } }
            set { lock (fields) { fields[key] = value; } }
        }

        public bool ContainsKey(string key)
        {
            lock (fields) { return fields.ContainsKey(key); }
        }

        /// <summary>The field as T; stored numbers convert to int, long, double or float.</summary>
        public T Get<T>(string key)
        {
            object value = this[key];
            if (value is T)
                return (T)value;
            bool numberWanted = typeof(T) == typeof(int) || typeof(T) == typeof(long)
                || typeof(T) == typeof(double) || typeof(T) == typeof(float);
            if (numberWanted && (value is int || value is long || value is double || value is float))
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            return (T)value;
        }

        public bool HasSameId(ParseObject other)
        {
            return other != null && ClassName == other.ClassName && ObjectId != null && ObjectId == other.ObjectId;
        }

        /// <summary>Stores the fields as they are now; a new object gets an id when the task runs.</summary>
        public Task SaveAsync()
        {
            Dictionary<string, object> snapshot = CopyFields();
            Task task = Task.Run(() => ParseServer.Save(this, snapshot));
            UnityEngine.EngineDriver.Track(task);
            return task;
        }

        public static ParseObject CreateWithoutData(string className, string objectId)
        {
            return new ParseObject(className) { ObjectId = objectId };
        }

        public static ParseQuery<ParseObject> GetQuery(string className)
        {
            return new ParseQuery<ParseObject>(className);
        }

        internal Dictionary<string, object> CopyFields()
        {
            lock (fields) { return new Dictionary<string, object>(fields); }
        }
    }
}
