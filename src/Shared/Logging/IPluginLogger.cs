using System;

namespace PaintJob.Shared.Logging;

/// <summary>
/// The plug-in's log. Messages are composite format strings, filled from args.
/// </summary>
public interface IPluginLogger
{
    void Info(string message, params object[] args);
    void Warning(string message, params object[] args);
    void Warning(Exception ex, string message, params object[] args);
    void Error(Exception ex, string message, params object[] args);
}
