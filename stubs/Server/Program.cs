// Stand-in for the app's servers: `dotnet run --project stubs/Server` serves the sport and global web
// APIs and the web pages on 127.0.0.1:5080 (or on the address given by --urls).
namespace Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            ServerApp.Build(args).Run();
        }
    }
}
