using System;
using Drarafen.Utils.Update10;

// Does the part of the COM client program: configures the update controller, then runs it once.
// usage: Update10Example APPNAME REFERENCE.dll [LOCALBASE]
class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        IVersionController10 controller = new VersionController10();
        controller.InitController(args[0], args[1], args.Length > 2, false, args.Length > 2 ? args[2] : "");
        bool installed = controller.RunOnce(false);
        Console.WriteLine(installed ? "update installed" : "no update installed");
        return 0;
    }
}
