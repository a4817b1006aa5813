/*
 * Declares one method that builds a highscore row under a target transform; HighscoreEntry
 * implements it.
 */
using UnityEngine;

public interface IParseHighscoreEntry
{
    void CreateEntry(long rank, string user, long score, Transform target, bool currentUser);
}
