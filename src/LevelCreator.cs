/*
 * Wraps a JSON level description, parsing it up front for id and name and keeping the text for
 * later reparsing.
 */
using QPhysics;
using QPhysics.Utilities;

using UnityEngine;
public class LevelCreator
{
    private Level level;
    private string json;
    public LevelCreator(string json)
    {
        level = JSONLevel.loadLevel(json);
        id = level.id;
        name = level.name;
        this.json = json;
    }
    public string id { get; private set; }
    public string name { get; private set; }

    public Level GetLevel()
    {
        Level  tmpLevel= this.level;
        // Reparses before returning, so the Level handed out is never returned again.
        level = JSONLevel.loadLevel(json);
        return tmpLevel;
    }
}
