/*
 * Turns an absolute file or folder path from the first argument into a URL string and passes it
 * with the Text format to SetClipboardHelper; with no argument or /? it prints usage instead, and
 * any failure is printed as an error line.
 */
using System.Windows.Forms;
using System;
using System.Threading;

namespace PathToUrl {

class Program {
    static void Main(string[] args) {
        // Only the first argument is read; any further arguments are ignored.
        if (args.Length == 0 || args[0] == "/?") {
            Console.WriteLine("PathToUrl v1.0. Copies absolute path to the file or folder into clipboard as URL string.");
            Console.WriteLine();
            Console.WriteLine("USAGE: PathToUrl [/?] path");
            Console.WriteLine();
            Console.WriteLine("path\tAbosolute path to file or folder from which URL will be constructed.");
            Console.WriteLine("/?\tDisplay this help message.");
            Console.WriteLine();
            Console.WriteLine("Requires .NET Framework 4.0. Intended to be used as extension to Windows Explorer in right-click context menu.");
            Console.WriteLine("This software is provided under GPL licence as-is with out any warranties.");
            Console.WriteLine("Written by Jan Novak 2011, jan@example.example");
            Console.WriteLine();
            return;
        }
        try {
            Uri uri = new Uri(args[0], UriKind.Absolute);
            new SetClipboardHelper(DataFormats.Text, uri.AbsoluteUri).Go();
            Thread.Sleep(500); // Needed apparently for the command to actually take affect.
        } catch (Exception x) {
            Console.WriteLine("*** ERROR: {0}", x.Message);
        }
    }
}

}
