// The start of the game in place of the Unity player: `dotnet run --project stubs/Player [-- --save DIR] [--seed N]`,
// then one command a line on standard input (see Player.Execute).
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        string save = "Saves";
        int? seed = null;
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--save")
            {
                save = args[++i];
            }
            else if (args[i] == "--seed")
            {
                seed = int.Parse(args[++i]);
            }
        }

        Player player = new Player(save, seed);
        player.Start();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string output = player.Execute(line);
            if (output.Length > 0)
            {
                Console.WriteLine(output);
            }
        }
    }
}
