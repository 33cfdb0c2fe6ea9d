// Stand-in for the game's utilities behind MyAPIGateway.Utilities: chat, notifications and mission screens, printed to standard output.
using System;
using Sandbox.Game.World;
using VRage.Game.ModAPI;

namespace Sandbox.ModAPI
{
    internal class MyUtilitiesApi : IMyUtilities
    {
        public event MessageEnteredDel MessageEntered;

        public void ShowMessage(string sender, string messageText)
        {
            Console.WriteLine(sender + ": " + messageText);
        }

        public void ShowNotification(string message, int disappearTimeMs = 2000, string font = "White")
        {
            Console.WriteLine("Notification [" + font + "]: " + message);
        }

        public void ShowMissionScreen(string screenTitle = null, string currentObjectivePrefix = null,
                                      string currentObjective = null, string screenDescription = null,
                                      Action callback = null, string okButtonCaption = null)
        {
            Console.WriteLine("=== Mission screen: " + screenTitle + " ===");
            string objective = (currentObjectivePrefix ?? "") + (currentObjective ?? "");
            if (objective.Length > 0)
            {
                Console.WriteLine(objective);
            }
            Console.WriteLine((screenDescription ?? "").TrimEnd());
            Console.WriteLine("[" + (okButtonCaption ?? "OK") + "]");
        }

        /// <summary>
        /// The local player types a line into chat: MessageEntered is raised, and the line is printed
        /// as sent chat when sendToOthers is still true afterwards.
        /// </summary>
        public void EnterChat(string text)
        {
            bool sendToOthers = true;
            MessageEntered?.Invoke(text, ref sendToOthers);
            if (sendToOthers)
            {
                string name = MySession.Static?.LocalHumanPlayer?.DisplayName ?? "Player";
                Console.WriteLine(name + ": " + text);
            }
        }
    }
}
