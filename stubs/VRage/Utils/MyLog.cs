// Stand-in for the game's log (VRage.Utils.MyLog): each line goes to standard error.
using System;

namespace VRage.Utils
{
    public class MyLog
    {
        public static MyLog Default { get; } = new MyLog();

        public void WriteLine(string message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
