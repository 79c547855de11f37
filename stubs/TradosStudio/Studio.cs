// A plain stand-in for Trados Studio, the host program that this machine lacks: it loads a plug-in
// as Studio does, opens projects from the stand-in's own project files, and takes typed commands.
namespace TradosStudio
{
    using Sdl.Desktop.IntegrationApi;
    using Sdl.Desktop.IntegrationApi.Extensions;
    using Sdl.ProjectAutomation.FileBased;
    using Sdl.TranslationStudioAutomation.IntegrationApi;
    using Sdl.TranslationStudioAutomation.IntegrationApi.Internal;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    public class Studio : Form
    {
        public const string COMMANDS = "current [PROJECT] | projects [PROJECT...] | files [PATH...] | run ACTION | choose INDEX | click BUTTON | editor | quit";

        readonly Assembly mPlugin;
        readonly SdlTradosStudioApplication mApplication = new SdlTradosStudioApplication();
        readonly HashSet<Form> mShownDialogs = new HashSet<Form>();

        /// <summary>
        /// Usage: TradosStudio.exe PLUGIN.dll PROJECT...
        /// </summary>
        [STAThread]
        public static void Main(string[] aArgs)
        {
            var lStudio = new Studio(aArgs[0], aArgs.Skip(1));
            var lDialogWatch = new System.Windows.Forms.Timer { Interval = 200, Enabled = true };
            lDialogWatch.Tick += (s, e) => Console.Write(lStudio.DescribeNewDialogs());
            lStudio.Shown += (s, e) =>
            {
                lStudio.Start();
                Console.WriteLine("Studio stand-in ready: " + COMMANDS);
                new Thread(() =>
                {
                    string lLine;
                    while ((lLine = Console.ReadLine()) != null)
                    {
                        string lCommand = lLine;
                        // Not Invoke: a command that opens a dialog must not keep the next one,
                        // which answers it, from being read.
                        lStudio.BeginInvoke((Action)(() => Console.WriteLine(lStudio.Command(lCommand))));
                    }
                }) { IsBackground = true }.Start();
            };
            Application.Run(lStudio);
        }

        public Studio(string aPluginPath, IEnumerable<string> aProjectFiles)
        {
            Text = "Trados Studio (stand-in)";
            ApplicationHost<SdlTradosStudioApplication>.Application = mApplication;
            Projects.Projects.AddRange(aProjectFiles.Select(p => new FileBasedProject(p)));
            mPlugin = Assembly.LoadFrom(aPluginPath);
            // As Studio does, a plug-in's own dependencies are loaded from its folder.
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string lPath = Path.Combine(Path.GetDirectoryName(mPlugin.Location), new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(lPath) ? Assembly.LoadFrom(lPath) : null;
            };
        }

        ProjectsController Projects => mApplication.GetController<ProjectsController>();

        /// <summary>
        /// Runs the plug-in's [ApplicationInitializer] classes, on the UI thread, as Studio does once
        /// its main window is up.
        /// </summary>
        public void Start()
        {
            foreach (Type lType in mPlugin.GetTypes().Where(t => t.IsDefined(typeof(ApplicationInitializerAttribute))))
                ((IApplicationInitializer)Activator.CreateInstance(lType, true)).Execute();
        }

        /// <summary>
        /// Carries out one typed command, on the UI thread, and returns what it shows.
        /// </summary>
        public string Command(string aLine)
        {
            string[] lWords = aLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            string[] lArgs = lWords.Skip(1).ToArray();
            try
            {
                switch (lWords.FirstOrDefault())
                {
                    case "current":
                        Projects.CurrentProject = lArgs.Length == 0 ? null : FindProject(lArgs[0]);
                        return "current project: " + (Projects.CurrentProject?.GetProjectInfo().Name ?? "none");
                    case "projects":
                        Projects.SelectedProjects = lArgs.Select(FindProject).ToArray();
                        return lArgs.Length + " project(s) selected";
                    case "files":
                        mApplication.GetController<FilesController>().SelectedFiles = lArgs.Select(a =>
                            Projects.CurrentProject.Files.First(f => f.LocalFilePath.EndsWith(a))).ToArray();
                        return lArgs.Length + " file(s) selected";
                    case "run":
                        Type lAction = mPlugin.GetTypes().First(t => t.GetCustomAttribute<ActionAttribute>()?.Id == lArgs[0]);
                        ((AbstractAction)Activator.CreateInstance(lAction)).Run();
                        return "ran " + lArgs[0];
                    case "choose":
                        OpenDialog().Controls.OfType<ListBox>().First().SelectedIndex = int.Parse(lArgs[0]);
                        return "chose " + lArgs[0];
                    case "click":
                        OpenDialog().Controls.OfType<Button>().First(b => b.Text == lArgs[0]).PerformClick();
                        return "clicked " + lArgs[0];
                    case "editor":
                        EditorController lEditor = mApplication.GetController<EditorController>();
                        return string.Concat(lEditor.Documents.Select(d => (d == lEditor.ActiveDocument ? "* " : "  ") + d.Files.First().LocalFilePath
                            + " (" + d.Mode + ")" + (d.ActiveSegmentId == null ? "" : " at segment " + d.ActiveSegmentId) + "\n")) + lEditor.Documents.Count + " document(s) open";
                    case "quit":
                        mApplication.Close();
                        Close();
                        return "closed";
                    default:
                        return "commands: " + COMMANDS;
                }
            }
            catch (Exception e)
            {
                return "error: " + e.Message;
            }
        }

        FileBasedProject FindProject(string aName) => Projects.Projects.First(p => p.GetProjectInfo().Name == aName);

        Form OpenDialog() => Application.OpenForms.Cast<Form>().Last(f => f != this);

        /// <summary>
        /// What each dialog that has come up since the last call shows: its title, its text, its
        /// list and its buttons.
        /// </summary>
        public string DescribeNewDialogs()
        {
            string lText = "";
            foreach (Form lDialog in Application.OpenForms.Cast<Form>().Where(f => f != this && f.Visible && mShownDialogs.Add(f)).ToList())
            {
                // A message box draws its text itself; Mono keeps it in this field.
                string lMessage = lDialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(lDialog) as string;
                lText += "[dialog] " + lDialog.Text + ": " + lMessage + string.Concat(lDialog.Controls.OfType<ListBox>().SelectMany(l => l.Items.Cast<object>().Select((o, i) => " [" + i + "] " + o)))
                    + " | buttons: " + string.Join(" ", lDialog.Controls.OfType<Button>().Select(b => b.Text)) + "\n";
            }
            mShownDialogs.RemoveWhere(f => !f.Visible);
            return lText;
        }
    }
}
