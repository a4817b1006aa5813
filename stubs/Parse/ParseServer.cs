// Stand-in for the game's Parse server: an in-memory store seeded from Parse/seed.json, with the game's cloud functions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Parse
{
    public static class ParseServer
    {
        private static readonly object gate = new object();
        // class name -> stored records (server-owned objects; copies are handed out)
        private static Dictionary<string, List<ParseObject>> store;
        private static bool checkRelease;
        private static Random random;

        /// <summary>A fresh store from Parse/seed.json beside the program; logs the user out.</summary>
        public static void Reset()
        {
            Seed(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Parse", "seed.json")));
        }

        /// <summary>Replaces the store with this seed: {"checkrelease": bool, "classes": {"ClassName": [{"objectId": .., field: value ..}]}};
        /// a pointer is {"__type": "Pointer", "className": .., "objectId": ..}. Logs the user out.</summary>
        public static void Seed(string json)
        {
            lock (gate)
            {
                store = new Dictionary<string, List<ParseObject>>();
                random = new Random(1);
                checkRelease = false;
                using (JsonDocument doc = JsonDocument.Parse(json))
                {
                    JsonElement root = doc.RootElement;
                    JsonElement value;
                    if (root.TryGetProperty("checkrelease", out value))
                        checkRelease = value.GetBoolean();
                    if (root.TryGetProperty("classes", out value))
                    {
                        foreach (JsonProperty cls in value.EnumerateObject())
                        {
                            foreach (JsonElement item in cls.Value.EnumerateArray())
                            {
                                var record = new ParseObject(cls.Name);
                                foreach (JsonProperty field in item.EnumerateObject())
                                {
                                    if (field.Name == "objectId")
                                        record.ObjectId = field.Value.GetString();
                                    else
                                        record[field.Name] = FromJson(field.Value);
                                }
                                if (record.ObjectId == null)
                                    record.ObjectId = NewId(cls.Name);
                                Records(cls.Name).Add(record);
                            }
                        }
                    }
                }
            }
            ParseUser.CurrentUser = null;
        }

        /// <summary>Copies of the stored objects of a class, in the order they were stored.</summary>
        public static List<ParseObject> Objects(string className)
        {
            lock (gate)
            {
                return Records(className).Select(r => CopyOut(r)).ToList();
            }
        }

        // ----- requests from the client classes (run on Task.Run threads) -----

        internal static void Save(ParseObject obj, Dictionary<string, object> fields)
        {
            lock (gate)
            {
                SaveLocked(obj, fields);
            }
        }

        internal static ParseObject First(string className, List<KeyValuePair<string, object>> constraints)
        {
            lock (gate)
            {
                foreach (ParseObject record in Records(className))
                {
                    if (constraints.All(c => Matches(record, c.Key, c.Value)))
                        return CopyOut(record);
                }
            }
            throw new ParseException(ParseException.ErrorCode.ObjectNotFound, "No results matched the query.");
        }

        internal static void SignUp(ParseUser user, Dictionary<string, object> fields)
        {
            lock (gate)
            {
                object username;
                fields.TryGetValue("username", out username);
                object email;
                // Only usernames are checked for duplicates here; Parse Server also refuses a
                // signup whose email is already in use, and one that has no username or password.
                if (Records("_User").Any(r => Field(r, "username") != null && Field(r, "username").Equals(username)))
                {
                    Console.WriteLine("[parse] signup " + username + " refused: username taken");
                    throw new ParseException(ParseException.ErrorCode.UsernameTaken, "Account already exists for this username.");
                }
                // This pattern needs a dot after the @ and no whitespace, which is stricter than
                // Parse Server, whose check only needs some text on both sides of an @.
                if (fields.TryGetValue("email", out email) && !Regex.IsMatch(email as string ?? "", @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
                {
                    Console.WriteLine("[parse] signup " + username + " refused: email address format is invalid");
                    throw new ParseException(ParseException.ErrorCode.InvalidEmailAddress, "Email address format is invalid.");
                }
                fields["emailVerified"] = false;
                user.ObjectId = NewId("_User");
                // The password stays in the record's fields as given, and LogIn compares it as
                // plain text; Parse Server keeps only a hash of it.
                Records("_User").Add(Record("_User", user.ObjectId, fields));
                Console.WriteLine("[parse] signup " + username + " " + user.ObjectId);
            }
        }

        internal static ParseUser LogIn(string username, string password)
        {
            lock (gate)
            {
                ParseObject record = Records("_User").FirstOrDefault(r =>
                    username != null && username.Equals(Field(r, "username")) && password != null && password.Equals(Field(r, "password")));
                if (record == null)
                {
                    Console.WriteLine("[parse] login " + username + " refused");
                    throw new ParseException(ParseException.ErrorCode.ObjectNotFound, "Invalid username/password.");
                }
                Console.WriteLine("[parse] login " + username + " " + record.ObjectId);
                return LogInAs(record);
            }
        }

        internal static void RequestPasswordReset(string email)
        {
            lock (gate)
            {
                if (email == null || !Records("_User").Any(r => email.Equals(Field(r, "email"))))
                {
                    Console.WriteLine("[parse] password reset " + email + " refused: no user with this email");
                    throw new ParseException(ParseException.ErrorCode.EmailNotFound, "No user found with email " + email + ".");
                }
                // Nothing is mailed in this stub, which only logs, while Parse Server with an
                // email adapter sends the user a reset link.
                Console.WriteLine("[parse] password reset " + email);
            }
        }

        internal static ParseUser FacebookLogIn(string userId, string accessToken, DateTime expiration)
        {
            lock (gate)
            {
                // The access token is never checked with Facebook here, so any token logs in;
                // Parse Server validates it against Facebook before accepting the login.
                ParseObject record = Records("_User").FirstOrDefault(r => FacebookId(r) == userId);
                bool created = record == null;
                if (created)
                {
                    record = Record("_User", NewId("_User"), new Dictionary<string, object>());
                    record["username"] = NewId(null, 25);
                    Records("_User").Add(record);
                }
                record["authData"] = new Dictionary<string, object>
                {
                    { "facebook", new Dictionary<string, object>
                        {
                            { "id", userId },
                            { "access_token", accessToken },
                            { "expiration_date", expiration.ToUniversalTime().ToString("o") }
                        }
                    }
                };
                Console.WriteLine("[parse] facebook login " + userId + " " + record.ObjectId + (created ? " (new user)" : ""));
                return LogInAs(record);
            }
        }

        internal static object CallFunction(string name, Dictionary<string, object> parameters, ParseUser user)
        {
            Console.WriteLine("[parse] cloud " + name);
            lock (gate)
            {
                switch (name)
                {
                    case "save_highscore":
                        SaveHighscore(parameters, user);
                        return null;
                    case "get_highscores":
                        return Highscores(parameters, user);
                    case "save_get_highscores":
                        SaveHighscore(parameters, user);
                        parameters["targetRank"] = "user";
                        return Highscores(parameters, user);
                    case "checkrelease":
                        return checkRelease;
                    default:
                        throw new ParseException(ParseException.ErrorCode.ScriptFailed, "Invalid function: \"" + name + "\"");
                }
            }
        }

        // ----- cloud functions -----

        // Keeps a logged-in user's best score per context as a "Highscore" object (user pointer, context, score).
        private static void SaveHighscore(Dictionary<string, object> parameters, ParseUser user)
        {
            if (user == null)
                return;
            string context = Parameter(parameters, "context") as string;
            long score = Convert.ToInt64(Parameter(parameters, "score") ?? 0L);
            ParseObject record = Records("Highscore").FirstOrDefault(r =>
                Equals(Field(r, "context"), context) && Field(r, "user") is ParseObject && ((ParseObject)Field(r, "user")).ObjectId == user.ObjectId);
            if (record == null)
            {
                record = Record("Highscore", NewId("Highscore"), new Dictionary<string, object>
                {
                    { "user", ParseObject.CreateWithoutData("_User", user.ObjectId) },
                    { "context", context },
                    { "score", score }
                });
                Records("Highscore").Add(record);
            }
            else if (score > Convert.ToInt64(record["score"]))
            {
                record["score"] = score;
            }
        }

        // Rows {rank, user, score, currentUser} ranked by score (ties: first stored first); a guest's score > 0 is ranked as "Guest".
        private static List<IDictionary<string, object>> Highscores(Dictionary<string, object> parameters, ParseUser user)
        {
            string context = Parameter(parameters, "context") as string;
            int length = Convert.ToInt32(Parameter(parameters, "length") ?? 10);
            string targetRank = Convert.ToString(Parameter(parameters, "targetRank") ?? "1");
            long score = Convert.ToInt64(Parameter(parameters, "score") ?? -1L);

            var rows = new List<IDictionary<string, object>>();
            foreach (ParseObject record in Records("Highscore"))
            {
                var player = Field(record, "user") as ParseObject;
                if (!Equals(Field(record, "context"), context) || player == null)
                    continue;
                bool isCurrent = user != null && player.ObjectId == user.ObjectId;
                rows.Add(Row(DisplayName(player.ObjectId), Convert.ToInt64(record["score"]), isCurrent));
            }
            if (user == null && score > 0)
                rows.Add(Row("Guest", score, true));
            rows = rows.OrderByDescending(r => (long)r["score"]).ToList();
            for (int i = 0; i < rows.Count; i++)
                rows[i]["rank"] = (long)(i + 1);

            int start;
            if (targetRank == "user")
            {
                int own = rows.FindIndex(r => (bool)r["currentUser"]);
                start = own < 0 ? 0 : Math.Max(0, Math.Min(own - length / 2, rows.Count - length));
            }
            else
            {
                int rank;
                if (!int.TryParse(targetRank, out rank))
                    throw new ParseException(ParseException.ErrorCode.ScriptFailed, "targetRank must be a number or \"user\".");
                start = Math.Max(0, rank - 1);
            }
            return rows.Skip(start).Take(length).ToList();
        }

        private static IDictionary<string, object> Row(string userName, long score, bool currentUser)
        {
            return new Dictionary<string, object>
            {
                { "rank", 0L },
                { "user", userName },
                { "score", score },
                { "currentUser", currentUser }
            };
        }

        private static string DisplayName(string userId)
        {
            ParseObject record = Records("_User").FirstOrDefault(r => r.ObjectId == userId);
            if (record == null)
                return "Unknown";
            return (Field(record, "displayName") ?? Field(record, "username") ?? "Unknown").ToString();
        }

        // ----- store helpers (called under gate) -----

        private static List<ParseObject> Records(string className)
        {
            if (store == null)
                Reset();
            List<ParseObject> records;
            if (!store.TryGetValue(className, out records))
            {
                records = new List<ParseObject>();
                store[className] = records;
            }
            return records;
        }

        // A new object gets its id first, then unsaved objects in its fields are saved, then its fields are merged into the store.
        private static void SaveLocked(ParseObject obj, Dictionary<string, object> fields)
        {
            bool isNew = obj.ObjectId == null;
            if (isNew)
                obj.ObjectId = NewId(obj.ClassName);
            foreach (object value in fields.Values)
            {
                var pointed = value as ParseObject;
                if (pointed != null && pointed.ObjectId == null)
                    SaveLocked(pointed, pointed.CopyFields());
            }
            ParseObject record = Records(obj.ClassName).FirstOrDefault(r => r.ObjectId == obj.ObjectId);
            if (record == null)
            {
                record = new ParseObject(obj.ClassName) { ObjectId = obj.ObjectId };
                Records(obj.ClassName).Add(record);
            }
            foreach (KeyValuePair<string, object> field in fields)
                record[field.Key] = Pointer(field.Value);
            Console.WriteLine("[parse] save " + obj.ClassName + " " + obj.ObjectId);
        }

        private static ParseUser LogInAs(ParseObject record)
        {
            // No session token is made for this user, while Parse Server hands one back with every
            // login.
            var user = new ParseUser { ObjectId = record.ObjectId };
            foreach (KeyValuePair<string, object> field in record.CopyFields())
            {
                if (field.Key != "password")
                    user[field.Key] = Pointer(field.Value);
            }
            ParseUser.CurrentUser = user;
            return user;
        }

        private static ParseObject CopyOut(ParseObject record)
        {
            var copy = new ParseObject(record.ClassName) { ObjectId = record.ObjectId };
            foreach (KeyValuePair<string, object> field in record.CopyFields())
                copy[field.Key] = Pointer(field.Value);
            return copy;
        }

        // A ParseObject value is kept and handed out as a pointer (class and id, no fields).
        private static object Pointer(object value)
        {
            var pointed = value as ParseObject;
            return pointed == null ? value : ParseObject.CreateWithoutData(pointed.ClassName, pointed.ObjectId);
        }

        private static ParseObject Record(string className, string objectId, Dictionary<string, object> fields)
        {
            var record = new ParseObject(className) { ObjectId = objectId };
            foreach (KeyValuePair<string, object> field in fields)
                record[field.Key] = Pointer(field.Value);
            return record;
        }

        private static bool Matches(ParseObject record, string key, object value)
        {
            if (key == "objectId")
                return Equals(record.ObjectId, value);
            object stored = Field(record, key);
            var storedPointer = stored as ParseObject;
            var valuePointer = value as ParseObject;
            if (storedPointer != null || valuePointer != null)
                return storedPointer != null && valuePointer != null && storedPointer.HasSameId(valuePointer);
            if (IsNumber(stored) && IsNumber(value))
                return Convert.ToDouble(stored) == Convert.ToDouble(value);
            return Equals(stored, value);
        }

        private static bool IsNumber(object value)
        {
            return value is int || value is long || value is float || value is double;
        }

        private static object Field(ParseObject record, string key)
        {
            return record.ContainsKey(key) ? record[key] : null;
        }

        private static object Parameter(Dictionary<string, object> parameters, string key)
        {
            object value;
            return parameters.TryGetValue(key, out value) ? value : null;
        }

        private static string FacebookId(ParseObject record)
        {
            var authData = Field(record, "authData") as IDictionary<string, object>;
            object facebook;
            if (authData == null || !authData.TryGetValue("facebook", out facebook))
                return null;
            var data = facebook as IDictionary<string, object>;
            object id;
            return data != null && data.TryGetValue("id", out id) ? id as string : null;
        }

        // A random id of letters and digits, unused in that class (className null: no check).
        private static string NewId(string className, int length = 10)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            while (true)
            {
                // Ids come from the Random seeded with 1 in Seed, so a given seed file yields the
                // same ids on every run; Parse Server draws ids from a cryptographic random
                // source.
                var id = new char[length];
                for (int i = 0; i < length; i++)
                    id[i] = chars[random.Next(chars.Length)];
                string text = new string(id);
                if (className == null || !Records(className).Any(r => r.ObjectId == text))
                    return text;
            }
        }

        private static object FromJson(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    long whole;
                    return element.TryGetInt64(out whole) ? (object)whole : element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                case JsonValueKind.Array:
                    return element.EnumerateArray().Select(FromJson).ToList();
                case JsonValueKind.Object:
                    JsonElement type;
                    if (element.TryGetProperty("__type", out type) && type.GetString() == "Pointer")
                        return ParseObject.CreateWithoutData(element.GetProperty("className").GetString(), element.GetProperty("objectId").GetString());
                    var dictionary = new Dictionary<string, object>();
                    foreach (JsonProperty property in element.EnumerateObject())
                        dictionary[property.Name] = FromJson(property.Value);
                    return dictionary;
                default:
                    return null;
            }
        }
    }
}
