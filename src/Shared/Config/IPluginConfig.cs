namespace PaintJob.Shared.Config;

/// <summary>The settings the paint jobs read; the paint window writes back the last choice.</summary>
public interface IPluginConfig
{
    string DefaultCollection { get; set; }
    string DefaultStyle { get; set; }
    string DefaultVariant { get; set; }
    float MaxAccentCoverage { get; set; }
    float LastHue { get; set; }
    bool PreviewEnabled { get; set; }
    int MaxPreviewBoxes { get; set; }
}
