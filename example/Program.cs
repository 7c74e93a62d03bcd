//Starts the game: the scenes come up, then each typed command is passed on and the screen printed.
using System;

Host host = new();
Console.WriteLine(host.Screen());

string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    string answer = host.Command(line);
    if (answer != null)
    {
        Console.WriteLine(answer);
    }
    Console.WriteLine(host.Screen());
}
