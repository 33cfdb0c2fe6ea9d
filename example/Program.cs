// `dotnet run --project example [-- --no-richhud]`: the host reads lines on standard input until quit or the end.
using System;

namespace PaintJob.Example
{
    public static class Program
    {
        /// <summary>
        /// Only --no-richhud is accepted; any other argument prints usage to standard error and
        /// returns 2 before a world is built. Otherwise the host starts, the banner is printed,
        /// lines go to Host.Line until quit or end of input, the plug-in is unloaded and 0 is
        /// returned.
        /// </summary>
        public static int Main(string[] args)
        {
            bool richHud = true;
            foreach (string arg in args)
            {
                if (arg == "--no-richhud")
                {
                    richHud = false;
                }
                else
                {
                    Console.Error.WriteLine($"Unknown option '{arg}'. Usage: dotnet run --project example [-- --no-richhud]");
                    return 2;
                }
            }

            Host host = Host.Start(richHud);
            host.PrintBanner();
            Console.WriteLine(richHud ? "RichHud is loaded." : "Running without RichHud.");

            // Piped lines are echoed so the output reads as a session.
            bool piped = Console.IsInputRedirected;
            while (true)
            {
                if (!piped)
                {
                    Console.Write("> ");
                }
                string line = Console.ReadLine();
                // ReadLine returns null at end of input, which ends the session the same way quit
                // does, so Unload still runs.
                if (line == null)
                {
                    break;
                }
                if (piped)
                {
                    Console.WriteLine("> " + line);
                }
                if (!host.Line(line))
                {
                    break;
                }
            }

            Host.Unload();
            return 0;
        }
    }
}
