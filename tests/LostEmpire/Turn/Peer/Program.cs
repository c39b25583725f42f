using System;
using System.Linq;
using System.Reflection;

namespace Peer
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            MethodInfo method = Assembly.LoadFrom(args[0]).GetType(args[1], true).GetMethod(args[2]);
            int code = (int)method.Invoke(null, new object[] { args.Skip(3).ToArray() });
            // The game's threads (sound, network) do not end by themselves.
            Console.Out.Flush();
            Environment.Exit(code);
        }
    }
}
