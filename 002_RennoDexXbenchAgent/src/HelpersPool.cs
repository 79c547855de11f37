namespace RennoDex.Xbench.Agent
{
    using Microsoft.Win32;
    using Sdl.ProjectAutomation.Core;
    using Sdl.ProjectAutomation.FileBased;
    using Sdl.TranslationStudioAutomation.IntegrationApi;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// What the actions and the segment positioner share: Studio's controllers, the Xbench project
    /// that QA runs on, and the file names and editing mode that Edit Source needs.
    /// </summary>
    public static class HelpersPool
    {
        /// <summary>
        /// Xbench's key in the current user's registry: where Xbench is, and the project template
        /// that it is set to use.
        /// </summary>
        const string XBENCH_KEY = @"Software\Xbench";

        public static ProjectsController GetProjectsController()
        {
            return SdlTradosStudio.Application.GetController<ProjectsController>();
        }

        public static FilesController GetFilesController()
        {
            return SdlTradosStudio.Application.GetController<FilesController>();
        }

        public static EditorController GetEditorController()
        {
            return SdlTradosStudio.Application.GetController<EditorController>();
        }

        /// <summary>
        /// A finalized target file's LocalFilePath names the native file beside its .sdlxliff, so
        /// the .sdlxliff name is that path with the extension appended.
        /// </summary>
        public static string GetSdlxliffFileName(string aLocalFilePath)
        {
            return aLocalFilePath.ToLower().EndsWith(".sdlxliff") ? aLocalFilePath : aLocalFilePath + ".sdlxliff";
        }

        /// <summary>
        /// A file with no segment left to translate opens for review.
        /// </summary>
        public static EditingMode GetEditingMode(ProjectFile aFile)
        {
            ConfirmationStatistics lStatistics = aFile.ConfirmationStatistics;
            return lStatistics[ConfirmationLevel.Unspecified].Segments + lStatistics[ConfirmationLevel.Draft].Segments == 0 ? EditingMode.Review : EditingMode.Translation;
        }

        public static void QACurrentProject()
        {
            FileBasedProject lProject = GetProjectsController().CurrentProject;
            if (lProject == null)
            {
                MessageBox.Show(PluginResources.NEED_ACTIVE_PROJECT);
                return;
            }
            QAProject(lProject);
        }

        public static void QAProject(FileBasedProject aProject)
        {
            CreateXbenchProjectFile(aProject, aProject.GetTargetLanguageFiles(), true);
        }

        /// <summary>
        /// Writes an Xbench project of the translatable files into the temporary folder and starts
        /// Xbench on it. aChooseLanguage lets the user keep one language when the files span
        /// several.
        /// </summary>
        public static void CreateXbenchProjectFile(FileBasedProject aProject, ProjectFile[] aFiles, bool aChooseLanguage)
        {
            RegistryKey lXbenchKey = Registry.CurrentUser.OpenSubKey(XBENCH_KEY);
            string lXbench = lXbenchKey?.GetValue("ExecutablePath") as string;
            if (string.IsNullOrEmpty(lXbench) || !File.Exists(lXbench))
            {
                MessageBox.Show(PluginResources.CANNOT_FIND_XBENCH);
                return;
            }

            ProjectFile[] lFiles = aFiles.Where(f => f.Role == FileRole.Translatable).ToArray();
            string[] lLanguages = lFiles.Select(f => f.Language.IsoAbbreviation).Distinct().ToArray();
            if (aChooseLanguage && lLanguages.Length > 1)
            {
                using (ChooseLanguageForm lForm = new ChooseLanguageForm())
                {
                    lForm.AddLanguages(lLanguages);
                    if (lForm.ShowDialog() != DialogResult.OK)
                        return;
                    // Index 0 is "All Languages"; language i of the list is at index i + 1.
                    int lChoice = lForm.GetSelectedLanguage();
                    if (lChoice > 0)
                        lFiles = lFiles.Where(f => f.Language.IsoAbbreviation == lLanguages[lChoice - 1]).ToArray();
                }
            }

            // Files missing on disk are left out; out-of-date ones go in as they are on disk.
            string lMissing = string.Join("\n", lFiles.Where(f => f.LocalFileState == LocalFileState.Missing).Select(f => f.LocalFilePath));
            string lOutdated = string.Join("\n", lFiles.Where(f => f.LocalFileState == LocalFileState.OutOfDate).Select(f => f.LocalFilePath));
            if (lMissing != "" && lOutdated != "")
                MessageBox.Show(string.Format(PluginResources.OUTDATED_AND_MISSING_FILES_FOUND, lOutdated, lMissing), PluginResources.OUTDATED_AND_MISSING_FILES_FOUND_TITLE);
            else if (lMissing != "")
                MessageBox.Show(string.Format(PluginResources.MISSING_FILES_FOUND, lMissing), PluginResources.MISSING_FILES_FOUND_TITLE);
            else if (lOutdated != "")
                MessageBox.Show(string.Format(PluginResources.OUTDATED_FILES_FOUND, lOutdated), PluginResources.OUTDATED_FILES_FOUND_TITLE);
            lFiles = lFiles.Where(f => f.LocalFileState != LocalFileState.Missing).ToArray();

            // Xbench's "use this project template" setting: the new project starts from the
            // template, when the user agrees.
            XDocument lXbenchProject = new XDocument(new XElement("XbenchProject"));
            string lTemplate = lXbenchKey.GetValue("ProjectTemplate") as string;
            if (!string.IsNullOrEmpty(lTemplate) && MessageBox.Show(string.Format(PluginResources.ASK_USE_TEMPLATE, lTemplate), PluginResources.ASK_USE_TEMPLATE_TITLE, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    lXbenchProject = XDocument.Load(lTemplate);
                }
                catch (XmlException)
                {
                    lXbenchProject = null;
                }
                catch (System.Exception)
                {
                    MessageBox.Show(string.Format(PluginResources.CANNOT_LOAD_TEMPLATE_FILE, lTemplate), PluginResources.CANNOT_LOAD_TEMPLATE_FILE_TITLE);
                    return;
                }
                if (lXbenchProject?.Root.Name != "XbenchProject")
                {
                    MessageBox.Show(string.Format(PluginResources.INVALID_TEMPLATE_FILE, lTemplate), PluginResources.INVALID_TEMPLATE_FILE_TITLE);
                    return;
                }
            }
            lXbenchProject.Root.SetElementValue("Name", aProject.GetProjectInfo().Name);
            XElement lFilesElement = lXbenchProject.Root.Element("Files");
            if (lFilesElement == null)
                lXbenchProject.Root.Add(lFilesElement = new XElement("Files"));
            foreach (ProjectFile lFile in lFiles)
                lFilesElement.Add(new XElement("File", new XAttribute("Path", GetSdlxliffFileName(lFile.LocalFilePath)), new XAttribute("Type", "OngoingTranslation")));

            string lXbpPath = Path.Combine(Path.GetTempPath(), aProject.GetProjectInfo().Name + ".xbp");
            lXbenchProject.Save(lXbpPath);
            Process.Start(lXbench, "\"" + lXbpPath + "\"");
        }
    }
}
