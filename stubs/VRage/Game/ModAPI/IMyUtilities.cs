// Stand-in for the game's VRage.Game.ModAPI.IMyUtilities: chat, notifications and mission screens.
using System;

namespace VRage.Game.ModAPI
{
    /// <summary>Raised for a line the local player typed into chat; clearing sendToOthers keeps it from being sent.</summary>
    public delegate void MessageEnteredDel(string messageText, ref bool sendToOthers);

    public interface IMyUtilities
    {
        event MessageEnteredDel MessageEntered;

        /// <summary>A chat line from sender, shown to the local player only.</summary>
        void ShowMessage(string sender, string messageText);

        void ShowNotification(string message, int disappearTimeMs = 2000, string font = "White");

        void ShowMissionScreen(string screenTitle = null, string currentObjectivePrefix = null,
                               string currentObjective = null, string screenDescription = null,
                               Action callback = null, string okButtonCaption = null);
    }
}
