// The host's part: starts the game and plays it from typed lines (see README).
using Example;

// dotnet run --project example [Android|IPhonePlayer]
Host.Start(platform: args.Length > 0 ? Enum.Parse<UnityEngine.RuntimePlatform>(args[0]) : UnityEngine.RuntimePlatform.WindowsPlayer);
Console.Write(Host.Output());
string line;
while (!UnityEngine.Engine.Quitted && (line = Console.ReadLine()) != null)
{
	if (line.Trim() == "quit") break;
	Console.WriteLine("> " + line);
	Console.Write(Host.Do(line));
}
UnityEngine.Engine.Exit();
