// The device stand-in's entry: boots the app and reads one command a line from standard input (see Phone.cs).
using System;
using System.IO;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var dataDirectory = args.Length > 1 && args[0] == "--data" ? args[1] : Path.Combine(AppContext.BaseDirectory, "data");
            var phone = new Phone(Console.Out);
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
