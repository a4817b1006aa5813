/*
 * Parses level JSON into a Level, reading public fields and accepting comments and trailing
 * commas. Malformed text or a null string is rethrown as FormatException. So is a result lacking
 * an id, a grid or at least 3 grid points; the JSON literal null gives no result and is refused
 * too. A missing staticWells array becomes an empty one, so callers need no null check.
 */
using System;
using System.Text.Json;

namespace QPhysics.Utilities
{
    public static class JSONLevel
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            AllowTrailingCommas = true,
            ReadCommentHandling = JsonCommentHandling.Skip
        };

        public static Level loadLevel(string json)
        {
            Level level;
            try
            {
                level = JsonSerializer.Deserialize<Level>(json, options);
            }
            catch (Exception e) when (e is JsonException || e is ArgumentNullException)
            {
                throw new FormatException("Not a level file: " + e.Message, e);
            }
            if (level == null || string.IsNullOrEmpty(level.id) || level.grid == null || level.grid.points < 3)
            {
                throw new FormatException("Not a level file: it has no id or no grid.");
            }
            if (level.staticWells == null)
            {
                level.staticWells = new Level.Well[0];
            }
            return level;
        }
    }
}
