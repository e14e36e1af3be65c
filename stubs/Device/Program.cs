// The device stand-in's entry: boots the app and reads one command a line from standard input (see Phone.cs).
using System;
using System.IO;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // --data DIR: the phone's storage for the app; --resources DIR: the app's resources (for another copy of
            // its settings, such as the servers' address); --open URI: the app started by a link; --extra NAME VALUE:
            // an extra of the launch intent (a push opening the app gives _od).
            var dataDirectory = Path.Combine(AppContext.BaseDirectory, "data");
            var phone = new Phone(Console.Out);
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data") dataDirectory = args[i + 1];
                else if (args[i] == "--resources") Android.Content.Res.Resources.Folder = args[i + 1];
                else if (args[i] == "--open") phone.LaunchLink = args[i + 1];
                else if (args[i] == "--extra" && i + 2 < args.Length) phone.LaunchExtras[args[i + 1]] = args[++i + 1];
            }
            phone.Boot(dataDirectory);
            phone.PrintScreen();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!phone.Execute(line)) break;
            }
            return 0;
        }
    }
}
