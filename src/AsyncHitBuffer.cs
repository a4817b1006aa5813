using System.Collections.Generic;
using Parse;

/// <summary>
/// A Parse object holding one delivery's hit path, saved from its own thread.
/// </summary>
public class AsyncHitBuffer : ParseObject
{
    private List<Dictionary<string, double>> hitPath;

    public AsyncHitBuffer(string className, List<Dictionary<string, double>> hitPath) : base(className)
    {
        this.hitPath = hitPath;
    }

    public void AsyncUpdateAndSave()
    {
        this["path"] = hitPath;
        SaveAsync();
    }
}
