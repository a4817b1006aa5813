// Stand-in for the Parse SDK's ParseUser: sign-up, login, logout and password reset against the in-memory ParseServer.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
    public class ParseUser : ParseObject
    {
        private static volatile ParseUser currentUser;

        public ParseUser() : base("_User")
        {
        }

        public string Username
        {
            get { return ContainsKey("username") ? (string)this["username"] : null; }
            set { this["username"] = value; }
        }

        public string Password
        {
            set { this["password"] = value; }
        }

        public string Email
        {
            get { return ContainsKey("email") ? (string)this["email"] : null; }
            set { this["email"] = value; }
        }

        /// <summary>The logged-in user (fields as stored, without the password), or null.</summary>
        public static ParseUser CurrentUser
        {
            get { return currentUser; }
            internal set { currentUser = value; }
        }

        /// <summary>Stores the user (emailVerified false); faults when the username is taken or the email is no address. Does not log in.</summary>
        /// <exception cref="System.InvalidOperationException">The username or the password is empty; nothing is sent.</exception>
        public Task SignUpAsync()
        {
            var snapshot = CopyFields();
            foreach (string key in new[] { "username", "password" })
                if (string.IsNullOrEmpty(snapshot.GetValueOrDefault(key) as string))
                    throw new System.InvalidOperationException("Cannot sign up a user with an empty " + key + ".");
            Task task = Task.Run(() => ParseServer.SignUp(this, snapshot));
            UnityEngine.EngineDriver.Track(task);
            return task;
        }

        public static Task<ParseUser> LogInAsync(string username, string password)
        {
            Task<ParseUser> task = Task.Run(() => ParseServer.LogIn(username, password));
            UnityEngine.EngineDriver.Track(task);
            return task;
        }

        public static void LogOut()
        {
            System.Console.WriteLine("[parse] logout");
            CurrentUser = null;
        }

        public static Task RequestPasswordResetAsync(string email)
        {
            Task task = Task.Run(() => ParseServer.RequestPasswordReset(email));
            UnityEngine.EngineDriver.Track(task);
            return task;
        }
    }
}
