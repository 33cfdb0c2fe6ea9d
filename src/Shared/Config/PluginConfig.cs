/*
 * Holds the plugin's settings as properties that raise PropertyChanged only when a value actually
 * changes, so listeners can react to edits. Every setter goes through SetValue, which supplies the
 * property name automatically.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace PaintJob.Shared.Config;

public class PluginConfig : IPluginConfig, INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;
    private bool enabled = true;
    private string defaultCollection = "";
    private string defaultStyle = "";
    private string defaultVariant = "";
    private float maxAccentCoverage = 0.15F;
    private float lastHue;
    private bool previewEnabled = true;
    private int maxPreviewBoxes = 64;

    public bool Enabled { get => enabled; set => SetValue(ref enabled, value); }
    public string DefaultCollection { get => defaultCollection; set => SetValue(ref defaultCollection, value); }
    public string DefaultStyle { get => defaultStyle; set => SetValue(ref defaultStyle, value); }
    public string DefaultVariant { get => defaultVariant; set => SetValue(ref defaultVariant, value); }
    public float MaxAccentCoverage { get => maxAccentCoverage; set => SetValue(ref maxAccentCoverage, value); }
    public float LastHue { get => lastHue; set => SetValue(ref lastHue, value); }
    public bool PreviewEnabled { get => previewEnabled; set => SetValue(ref previewEnabled, value); }
    public int MaxPreviewBoxes { get => maxPreviewBoxes; set => SetValue(ref maxPreviewBoxes, value); }

    /// <summary>
    /// Compares with the type's default equality, so assigning Enabled = true while it is already
    /// true does nothing. Assigning false stores it and raises PropertyChanged with "Enabled", the
    /// name filled in by CallerMemberName from the calling setter.
    /// </summary>
    private void SetValue<T>(ref T field, T value, [CallerMemberName] string propName = "")
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
            return;
        field = value;
        OnPropertyChanged(propName);
    }

    private void OnPropertyChanged([CallerMemberName] string propName = "")
    {
        // With no subscribers the event is null and the call is skipped.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
    }
}
