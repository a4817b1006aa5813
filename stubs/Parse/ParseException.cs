// Stand-in for the Parse SDK's ParseException: the error a faulted Parse task carries.
using System;

namespace Parse
{
    public class ParseException : Exception
    {
        public enum ErrorCode
        {
            ObjectNotFound = 101,
            InvalidEmailAddress = 125,
            ScriptFailed = 141,
            UsernameTaken = 202,
            EmailNotFound = 205
        }

        public ParseException(ErrorCode code, string message) : base(message)
        {
            Code = code;
        }

        public ErrorCode Code { get; private set; }
    }
}
