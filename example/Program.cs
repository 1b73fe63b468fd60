// Program: starts the host on level 0 and runs each line of standard input as a command until it ends.
using System;

public static class Program
{
	public static void Main()
	{
		Host host = new Host();
		string line;
		while ((line = Console.ReadLine()) != null) host.Do(line);
	}
}
