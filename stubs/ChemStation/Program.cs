// Stand-in for the ChemStation host program: loads the plug-in assemblies named on the command line,
// creates each [Plugin] class that is an ICommandPlugin, installs it and raises the StartupEvent.
using System;
using System.Reflection;
using Agilent.ChemStation.Util.PluginServices;
using Agilent.ChemStation.hpcoreApi;

namespace Agilent.ChemStation
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Usage: ChemStation.exe <plug-in assembly> ...");
                return 1;
            }
            foreach (string path in args)
            {
                foreach (Type type in Assembly.LoadFrom(path).GetTypes())
                {
                    if (type.IsDefined(typeof(PluginAttribute), false) && typeof(ICommandPlugin).IsAssignableFrom(type))
                        ((ICommandPlugin)Activator.CreateInstance(type)).Install();
                }
            }
            HpCore.getInstance().RaiseStartupEvent();
            return 0;
        }
    }
}
