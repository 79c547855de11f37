/*
 * Answers requests that arrive over the named-pipe service. Each request is a '|'-separated
 * string: "V" returns the assembly version and "H" returns the main window handle. "F" resolves a
 * file name against the project files, or accepts a path that exists on disk, then queues a task
 * on the UI scheduler that activates or opens the document and can select a segment. The reply
 * "OK." plus the window handle is returned without waiting for that task; any other command code
 * yields an error string.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;

using Sdl.Core.Globalization;
using Sdl.ProjectAutomation.Core;
using Sdl.ProjectAutomation.FileBased;
using Sdl.TranslationStudioAutomation.IntegrationApi;

using Sdl.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;

namespace RennoDex.Xbench.Agent
{
    public class SegmentPositioner : ISegmentPositioner
    {
        /// <summary>
        /// Assigned by PluginInitializer.Execute at startup; Task.Start throws on a null scheduler,
        /// so GotoSegment depends on that having run first.
        /// </summary>
        public static TaskScheduler _uiContext;

        /// <summary>
        /// Scans every project from the projects controller and takes the first translatable
        /// target-language file whose sdlxliff name, from HelpersPool, matches aLocalFileName
        /// ignoring case. A match sets aContainingProject and returns the file Id; no match sets
        /// the project to null and returns Guid.Empty.
        /// </summary>
        private Guid FindLocalFileGuid(string aLocalFileName, ref FileBasedProject aContainingProject)
        {
            ProjectsController lProjectsController = HelpersPool.GetProjectsController();
            foreach (FileBasedProject lProject in lProjectsController.GetProjects())
            {
                ProjectFile[] lProjectFiles = lProject.GetTargetLanguageFiles();
                for (int i = 0; i < lProjectFiles.Length; i++)
                {
                    // Studio 2019 appears to open files including permanently the xx-XX bit of the extension even if the the projs do not
                    if (lProjectFiles[i].Role.Equals(FileRole.Translatable) && HelpersPool.GetSdlxliffFileName(lProjectFiles[i].LocalFilePath).ToLower().Equals(aLocalFileName.ToLower()))
                    {
                        aContainingProject = lProject;
                        return lProjectFiles[i].Id;
                    }
                }
            }
            aContainingProject = null;
            return Guid.Empty;
        }

        /// <summary>
        /// Compares file paths exactly (ordinal, case-sensitive), activates the first document
        /// holding a match and returns true. The offset restarts at 0 for each document and adds up
        /// the segment totals of that document's earlier files: a match as the third file after
        /// files of 10 and 25 segments gives 35. With no match it returns false and the offset is
        /// 0.
        /// </summary>
        private static bool ActivateDocumentIfAlreadyOpen(string aFileName, ref int aSegmentOffset)
        {
            EditorController lEditorController = HelpersPool.GetEditorController();
            var openedDocuments = lEditorController.GetDocuments();
            foreach (Document lDocument in openedDocuments)
            {
                aSegmentOffset = 0;
                var lFiles = lDocument.Files;
                foreach (var file in lFiles)
                {
                    if (file.LocalFilePath.Equals(aFileName))
                    {
                        lEditorController.Activate(lDocument);
                        return true;
                    }
                    aSegmentOffset += file.ConfirmationStatistics.Total.Segments;
                }
            }
            aSegmentOffset = 0;
            return false;
        }

        /// <summary>
        /// aValue has the form command|file|segment, e.g. "F|C:\\work\\a.sdlxliff|12"; only "F"
        /// uses the second and third fields.
        /// </summary>
        public string GotoSegment(string aValue)
        {
            string[] lParameters = aValue.Split('|');
            Guid lFileGuid = Guid.Empty;
            FileBasedProject lContainingProject = null;

            if (lParameters.Length == 0)
            {
                return "NO_COMMAND";
            }
            if (lParameters[0] == "V")
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            if (lParameters[0] == "H")
            {
                IntPtr lMainHandle = Process.GetCurrentProcess().MainWindowHandle;
                return lMainHandle.ToString("");
            }
            else if (lParameters[0] == "F")
            {
                if (lParameters.Length < 2)
                {
                    return "FILE_NAME_MISSING";
                }
                
                // The project lookup comes first; a path that is in no project but exists on disk
                // still passes, with lFileGuid left empty, and is opened directly by path in the
                // task.
                lFileGuid = FindLocalFileGuid(lParameters[1], ref lContainingProject);

                if (lFileGuid == Guid.Empty && !File.Exists(lParameters[1]))
                {
                    return "FILE_NOT_FOUND";
                }
            }
            else

            {
                return "UNKNOWN_COMMAND";
            }

            // open document in the main GUI thread (requires Sdl.Desktop.IntegrationApi reference)
            // it seems that Studio requires switching to the main thread in order to succesfully 
            // open a new document window
            Task openAndPositionTask = new Task(() =>
            {
                EditorController lEditorController = HelpersPool.GetEditorController();

                int lSegmentOffset = 0;
                ProjectFile lFile = null;

                // For a project file, an already open document is only activated; otherwise the
                // file is opened when its project path equals the requested path ignoring case,
                // and if not, a message naming the project path is shown.
                if (lFileGuid != Guid.Empty)
                {
                    lFile = lContainingProject.GetFile(lFileGuid);
                    if (!ActivateDocumentIfAlreadyOpen(lParameters[1], ref lSegmentOffset))
                    {
                        if (lFile.LocalFilePath.ToLower().Equals(lParameters[1].ToLower()))
                        {
                            lEditorController.Open(lFile, HelpersPool.GetEditingMode(lFile));
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(string.Format(PluginResources.CANNOT_OPEN_FINALIZED_FILE, lFile.LocalFilePath));
                        }
                    }
                }
                else 
                {
                    lEditorController.Open(lParameters[1]);
                }
                // Only project files are positioned, since lFile stays null for a file opened by
                // path; lParameters[2] is passed as the segment id, and any exception from
                // positioning is swallowed so the task does not fault.
                if (lParameters.Length > 2)
                {
                    try
                    {
                        if (lFile != null)
                        {
                            lEditorController.ActiveDocument.SetActiveSegmentPair(lFile, lParameters[2]); // (item), (buffer), segment
                        }
                    }
                    catch
                    {
                    }
                }
            });
            // Start queues the task on the UI scheduler and returns at once, so the reply below is
            // sent before the document is open or positioned.
            openAndPositionTask.Start(_uiContext);

            // return main window handle
            // process handle is needed for the client in order to set focus after 
            // opening of a new studio document window
            IntPtr lHWND = Process.GetCurrentProcess().MainWindowHandle;
            return "OK." + lHWND.ToString("");
        }
    }
}
