using System;
using VRage.Utils;

namespace PaintJob.Shared.Logging;

/// <summary>
/// Writes to the game's log, each line tagged with the plug-in's name and the level.
/// </summary>
public class PluginLogger : IPluginLogger
{
    private readonly string _name;

    public PluginLogger(string name)
    {
        _name = name;
    }

    public void Info(string message, params object[] args) => Write("INFO", null, message, args);
    public void Warning(string message, params object[] args) => Write("WARNING", null, message, args);
    public void Warning(Exception ex, string message, params object[] args) => Write("WARNING", ex, message, args);
    public void Error(Exception ex, string message, params object[] args) => Write("ERROR", ex, message, args);

    private void Write(string level, Exception ex, string message, params object[] args)
    {
        // A message without args is written as is, so braces in it need no escaping.
        string text = args == null || args.Length == 0 ? message : string.Format(message, args);
        MyLog.Default.WriteLine($"{_name} {level}: {text}" + (ex == null ? "" : Environment.NewLine + ex));
    }
}
