// The host's part: reads commands from standard input, one a line, until the input ends or the
// game quits.
using System;

string line;
Host.Start();
while (!Host.quit && (line = Console.ReadLine()) != null)
    Host.Run(line);
