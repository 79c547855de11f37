namespace RennoDex.Xbench.Agent
{
    using Sdl.ProjectAutomation.FileBased;
    using Sdl.TranslationStudioAutomation.IntegrationApi;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.ServiceModel;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// This contract is exposed on the pipe, and its one operation takes and returns a plain
    /// string.
    /// </summary>
    [ServiceContract]
    public interface ISegmentPositioner
    {
        [OperationContract]
        string GotoSegment(string value);
    }

    public class SegmentPositioner : ISegmentPositioner
    {
        /// <summary>
        /// Shared by every service instance and by the actions. It stays null until
        /// SetUIContextIfNull runs on the UI thread.
        /// </summary>
        public static TaskScheduler _uiContext;

        public string GotoSegment(string aValue)
        {
            // Commands: "V" returns the plugin assembly version, "H" returns the main window
            // handle, and "F|<path>|<segment>" opens a file, where the segment part is optional.
            string[] largs = aValue.Split(new string[] { "|" }, StringSplitOptions.None);
            Guid lFileGuid = Guid.Empty;
            FileBasedProject lcontainingProject = null;
            if (largs.Length == 0)
                return "NO_COMMAND";
            if (largs[0] == "V")
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            if (largs[0] == "H")
                return Process.GetCurrentProcess().MainWindowHandle.ToString();
            if (largs[0] == "F")
            {
                if (largs.Length < 2)
                    return "FILE_NAME_MISSING";
                // The path is first looked up among the translatable target files of all projects.
                // If none matches, a file that still exists on disk is opened directly instead.
                lFileGuid = FindLocalFileGuid(largs[1], ref lcontainingProject);
                if (lFileGuid == Guid.Empty && !File.Exists(largs[1]))
                    return "FILE_NOT_FOUND";
            }
            else
                return "UNKNOWN_COMMAND";

            // This check comes after parsing, so V and H are answered even before any action has
            // run.
            if (_uiContext == null)
            {
                MessageBox.Show(PluginResources.NEED_TO_CLICK_XBENCH_RIBBON_ICON);
                return "NEED_TO_CLICK_XBENCH_RIBBON_ICON";
            }

            // The code below touches Studio's editor, so it runs as a task on the UI scheduler
            // rather than on the WCF thread.
            var lasyncTask = new Task(() =>
            {
                EditorController lEC = HelpersPool.GetEditorController();

                int lOffset = 0;
                Sdl.ProjectAutomation.Core.ProjectFile lFile = null;

                if (lFileGuid != Guid.Empty)
                {
                    lFile = lcontainingProject.GetFile(lFileGuid);

                    // A document already open with this path is only activated. Otherwise the
                    // project file is opened only when its LocalFilePath equals the requested
                    // path, ignoring case. This check is needed because the lookup matched the
                    // derived sdlxliff name, not LocalFilePath itself.
                    if (!ActivateDocumentIfAlreadyOpen(largs[1], ref lOffset))
                    {
                        if (lFile.LocalFilePath.ToLower().Equals(largs[1].ToLower()))
                            lEC.Open(lFile, HelpersPool.GetEditingMode(lFile));
                        else
                            MessageBox.Show(string.Format(PluginResources.CANNOT_OPEN_FINALIZED_FILE, lFile.LocalFilePath));
                    }
                }
                else
                    lEC.Open(largs[1]);

                // The segment part is applied only to files found in a project. Exceptions from
                // SetActiveSegmentPair are caught and ignored, so a bad segment id leaves the
                // document open without moving.
                if (largs.Length > 2)
                {
                    try
                    {
                        if (lFile != null)
                            lEC.ActiveDocument.SetActiveSegmentPair(lFile, largs[2], true);
                    } catch { }
                }
            });

            lasyncTask.Start(_uiContext);

            // Replies with "OK." followed by the main window handle, without waiting for the task
            // to finish.
            return "OK." + Process.GetCurrentProcess().MainWindowHandle.ToString();
        }

        /// <summary>
        /// Scans every project's target files and returns the Id of the first translatable file
        /// whose sdlxliff name matches, ignoring case, and sets aContainingProject to that file's
        /// project. When nothing matches it returns Guid.Empty with a null project.
        /// </summary>
        private Guid FindLocalFileGuid(string aLocalFileName, ref FileBasedProject aContainingProject)
        {
            foreach (FileBasedProject p in HelpersPool.GetProjectsController().GetProjects())
            {
                var allTargetFiles = p.GetTargetLanguageFiles();
                for (var i = 0; i < allTargetFiles.Length; i++)
                    if (allTargetFiles[i].Role.Equals(Sdl.ProjectAutomation.Core.FileRole.Translatable) && HelpersPool.GetSdlxliffFileName(allTargetFiles[i].LocalFilePath).ToLower().Equals(aLocalFileName.ToLower()))
                    {
                        aContainingProject = p;
                        return allTargetFiles[i].Id;
                    }
            }
            aContainingProject = null;
            return Guid.Empty;
        }

        /// <summary>
        /// Looks through open documents for a file whose LocalFilePath equals aFileName exactly,
        /// including case, and brings the editor and that document to the front. aSegmentOffset
        /// sums the segment totals of the files before the match in that document; for example,
        /// files of 40 and 25 segments give 65. It is reset for each document and on no match.
        /// </summary>
        private static bool ActivateDocumentIfAlreadyOpen(string aFileName, ref int aSegmentOffset)
        {
            var lEC = HelpersPool.GetEditorController();
            foreach (var lDocument in lEC.GetDocuments())
            {
                aSegmentOffset = 0;

                foreach (var f in lDocument.Files)
                {
                    if (f.LocalFilePath.Equals(aFileName))
                    {
                        lEC.Activate();
                        lEC.Activate(lDocument);
                        return true;
                    }
                    aSegmentOffset += f.ConfirmationStatistics.Total.Segments;
                }
            }
            aSegmentOffset = 0;
            return false;
        }

        // Call this method from the UI context (code executing in the Execute method of an Action)
        // to set the UI context used deliver commands from the external application.
        public static void SetUIContextIfNull()
        {
            if (_uiContext == null)
            {
                // This must run on the UI thread, because it captures that thread's
                // synchronization context, on which later tasks are started.
                _uiContext = TaskScheduler.FromCurrentSynchronizationContext();
                GC.KeepAlive(_uiContext);
            }
        }
    }

    /// <summary>
    /// Keeps the pipe service alive on its own thread until RequestStop is called.
    /// </summary>
    public class Worker
    {
        // Volatile is used as hint to the compiler that this data
        // member will be accessed by multiple threads.
        private volatile bool _shouldStop;

        /// <summary>
        /// Returns an opened host, or null if creating or opening the host throws. A partly built
        /// host is aborted first.
        /// </summary>
        ServiceHost TryToOpenServiceHost(string aServerURI, string aEndPoint)
        {
            ServiceHost lHost = null;
            try
            {
                lHost = new ServiceHost(typeof(SegmentPositioner), new Uri(aServerURI));
                lHost.AddServiceEndpoint(typeof(ISegmentPositioner), new NetNamedPipeBinding(), aEndPoint);
                lHost.Open();
            }
            catch
            {
                if (lHost != null)
                    lHost.Abort();
                lHost = null;
            }
            return lHost;
        }

        // This method will be called when the thread is started.
        public void DoWork()
        {
            string lSessionId;
            try
            {
                // The session id puts separate Windows sessions on different pipe addresses;
                // "NOSID" is used if the id can't be read.
                lSessionId = Process.GetCurrentProcess().SessionId.ToString();
            }
            catch
            {
                lSessionId = "NOSID";
            }
            string lServerURI = "net.pipe://localhost/XbenchAgent/" + lSessionId;
            string lEndPointName = "PipeXbenchPosition";

            ServiceHost lServiceHost = TryToOpenServiceHost(lServerURI, lEndPointName);
            // While a host is open the loop only sleeps in one-second steps. After a failed open
            // it waits up to 30 seconds, checking _shouldStop every second, then tries again.
            while (!_shouldStop)
            {
                if (lServiceHost != null)
                    Thread.Sleep(1000);
                else
                {
                    for (int i = 0; !_shouldStop && i < 30; i++)
                        Thread.Sleep(1000);
                    lServiceHost = TryToOpenServiceHost(lServerURI, lEndPointName);
                    if (lServiceHost != null)
                        while (!_shouldStop)
                            Thread.Sleep(1000);
                }
            }
            // Close runs only after a stop request, so the service lives as long as the thread.
            if (lServiceHost != null)
                lServiceHost.Close();
        }

        /// <summary>
        /// Only sets the flag. The loop notices it within about a second, so a caller can then Join
        /// the thread.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
