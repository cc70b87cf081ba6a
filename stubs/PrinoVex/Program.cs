// Stand-in for PrinoVex.exe, the product that WelnoMex.exe hashes and starts; not the product itself.
// It writes the arguments it was started with to standard output and to PrinoVexArguments.txt beside it, and ends.
using System;
using System.IO;

namespace PrinoVex
{
    static class Program
    {
        static void Main(string[] args)
        {
            string arguments = string.Join(" ", args);
            Console.WriteLine("PrinoVex started with: " + arguments);
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrinoVexArguments.txt"), arguments);
        }
    }
}
