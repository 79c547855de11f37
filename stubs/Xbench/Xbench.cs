// A plain stand-in for Xbench, the QA program that this machine lacks: it opens the Xbench project
// (.xbp) it is started with, records its settings where Xbench's installer and settings would, and
// sends Edit Source requests to Studio over the named pipe.
namespace Xbench
{
    using Microsoft.Win32;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Pipes;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;

    public static class Program
    {
        // Xbench's key in the current user's registry, which the plug-in reads.
        const string XBENCH_KEY = @"Software\Xbench";

        public static int Main(string[] aArgs)
        {
            if (aArgs.Length == 0)
            {
                Console.WriteLine("usage: Xbench.exe PROJECT.xbp | --install | --template PATH | --send REQUEST");
                return 2;
            }
            switch (aArgs[0])
            {
                case "--install":
                    Registry.CurrentUser.CreateSubKey(XBENCH_KEY).SetValue("ExecutablePath", Assembly.GetExecutingAssembly().Location);
                    Console.WriteLine("Xbench recorded at " + Assembly.GetExecutingAssembly().Location);
                    return 0;
                case "--template":
                    Registry.CurrentUser.CreateSubKey(XBENCH_KEY).SetValue("ProjectTemplate", aArgs.Length > 1 ? aArgs[1] : "");
                    Console.WriteLine("Project template: " + (aArgs.Length > 1 && aArgs[1] != "" ? aArgs[1] : "none"));
                    return 0;
                case "--send":
                    Console.WriteLine(Send(aArgs.Length > 1 ? aArgs[1] : ""));
                    return 0;
            }
            XDocument lProject = XDocument.Load(aArgs[0]);
            Console.WriteLine("Xbench: project " + lProject.Root.Element("Name")?.Value + " (" + aArgs[0] + ")");
            foreach (XElement lFile in lProject.Root.Elements("Files").Elements("File").Where(f => (string)f.Attribute("Type") == "OngoingTranslation"))
            {
                string lPath = (string)lFile.Attribute("Path");
                int lSegments = XDocument.Load(lPath).Descendants().Count(e => e.Name.LocalName == "seg");
                Console.WriteLine("  ongoing translation: " + lPath + " (" + lSegments + " segments)");
            }
            return 0;
        }

        /// <summary>
        /// Edit Source: sends aRequest to GotoSegment on Studio's pipe, the address that the
        /// plug-in serves for this session, and returns the reply.
        /// </summary>
        static string Send(string aRequest)
        {
            string lPipeName = @"XbenchAgent\" + Process.GetCurrentProcess().SessionId + @"\PipeXbenchPosition";
            using (var lPipe = new NamedPipeClientStream(".", lPipeName, PipeDirection.InOut))
            {
                lPipe.Connect(5000);
                var lWriter = new BinaryWriter(lPipe);
                lWriter.Write("GotoSegment");
                lWriter.Write(aRequest);
                lWriter.Flush();
                return new BinaryReader(lPipe).ReadString();
            }
        }
    }
}
