using System;
using System.Text;

// Starts on the title scene and reads one command a line until quit or the end of the input.
Console.OutputEncoding = Encoding.UTF8;
Host host = new Host(Console.Out);
string line;
while (!host.done && (line = Console.ReadLine()) != null)
{
    host.Execute(line);
}
