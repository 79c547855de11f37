// A plain stand-in for the Trados Studio API, which this machine lacks: only the members that the
// plug-in calls, in the namespaces that its files name, doing what the host program (Studio.cs)
// needs of them.
namespace Sdl.Core.Globalization
{
    public class Language
    {
        public Language(string aIsoAbbreviation)
        {
            IsoAbbreviation = aIsoAbbreviation;
        }

        public string IsoAbbreviation { get; }
    }
}

namespace Sdl.ProjectAutomation.Core
{
    using Sdl.Core.Globalization;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    public enum FileRole { Unknown, Translatable, Reference, Localizable }

    public enum LocalFileState { None, Missing, OutOfDate }

    public enum ConfirmationLevel { Unspecified, Draft, Translated, RejectedTranslation, ApprovedTranslation, RejectedSignOff, ApprovedSignOff }

    public class CountData
    {
        public int Segments { get; internal set; }
    }

    /// <summary>
    /// The segment counts of a file, in all and by confirmation level.
    /// </summary>
    public class ConfirmationStatistics
    {
        readonly Dictionary<ConfirmationLevel, CountData> mByLevel = Enum.GetValues(typeof(ConfirmationLevel)).Cast<ConfirmationLevel>().ToDictionary(l => l, l => new CountData());

        public CountData Total { get; } = new CountData();

        public CountData this[ConfirmationLevel aLevel] => mByLevel[aLevel];

        internal void Add(ConfirmationLevel aLevel)
        {
            Total.Segments++;
            mByLevel[aLevel].Segments++;
        }
    }

    public class ProjectFile
    {
        /// <summary>
        /// aOutOfDate stands in for the project server, which tells Studio that a newer version
        /// of the file is there.
        /// </summary>
        internal ProjectFile(string aLocalFilePath, Language aLanguage, FileRole aRole, bool aIsSource, bool aOutOfDate)
        {
            LocalFilePath = aLocalFilePath;
            Language = aLanguage;
            Role = aRole;
            IsSource = aIsSource;
            mOutOfDate = aOutOfDate;
        }

        readonly bool mOutOfDate;

        public Guid Id { get; } = Guid.NewGuid();

        public string LocalFilePath { get; }

        public Language Language { get; }

        public FileRole Role { get; }

        public bool IsSource { get; }

        public LocalFileState LocalFileState => !File.Exists(LocalFilePath) ? LocalFileState.Missing : mOutOfDate ? LocalFileState.OutOfDate : LocalFileState.None;

        /// <summary>
        /// The file's segments (sdl:seg, with their id and confirmation), read from its .sdlxliff;
        /// none for a native file.
        /// </summary>
        internal IEnumerable<XElement> Segments
        {
            get
            {
                try
                {
                    return XDocument.Load(LocalFilePath).Descendants().Where(e => e.Name.LocalName == "seg").ToList();
                }
                catch
                {
                    return new XElement[0];
                }
            }
        }

        /// <summary>
        /// Read from the .sdlxliff: each segment counts at its confirmation level.
        /// </summary>
        public ConfirmationStatistics ConfirmationStatistics
        {
            get
            {
                var lStatistics = new ConfirmationStatistics();
                foreach (XElement lSegment in Segments)
                    lStatistics.Add((ConfirmationLevel)Enum.Parse(typeof(ConfirmationLevel), (string)lSegment.Attribute("conf") ?? "Unspecified"));
                return lStatistics;
            }
        }
    }

    public class ProjectInfo
    {
        public string Name { get; internal set; }
    }
}

namespace Sdl.ProjectAutomation.FileBased
{
    using Sdl.Core.Globalization;
    using Sdl.ProjectAutomation.Core;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Opened from a small project file of the stand-in's own: a line "name NAME", a line
    /// "source LANGUAGE", then a line for each file, "LANGUAGE ROLE PATH [OutOfDate]", its path
    /// relative to the project file.
    /// </summary>
    public class FileBasedProject
    {
        readonly ProjectInfo mInfo = new ProjectInfo();
        internal readonly List<ProjectFile> Files = new List<ProjectFile>();

        public FileBasedProject(string aProjectFilePath)
        {
            string lFolder = Path.GetDirectoryName(Path.GetFullPath(aProjectFilePath));
            string lSource = null;
            foreach (string lLine in File.ReadAllLines(aProjectFilePath))
            {
                string[] lFields = lLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (lFields.Length < 2)
                    continue;
                if (lFields[0] == "name")
                    mInfo.Name = lFields[1];
                else if (lFields[0] == "source")
                    lSource = lFields[1];
                else
                    Files.Add(new ProjectFile(Path.Combine(lFolder, lFields[2]), new Language(lFields[0]),
                        (FileRole)Enum.Parse(typeof(FileRole), lFields[1]), lFields[0] == lSource, lFields.Contains("OutOfDate")));
            }
        }

        public ProjectInfo GetProjectInfo() => mInfo;

        public ProjectFile[] GetTargetLanguageFiles() => Files.Where(f => !f.IsSource).ToArray();

        public ProjectFile[] GetTargetLanguageFiles(Language aLanguage) => Files.Where(f => !f.IsSource && f.Language.IsoAbbreviation == aLanguage.IsoAbbreviation).ToArray();

        public ProjectFile GetFile(Guid aId) => Files.FirstOrDefault(f => f.Id == aId);
    }
}

namespace Sdl.Desktop.IntegrationApi
{
    using System;

    public abstract class AbstractAction
    {
        protected abstract void Execute();

        /// <summary>
        /// What a click on the action's button or menu item does.
        /// </summary>
        internal void Run() => Execute();
    }

    public abstract class AbstractRibbonGroup
    {
    }

    public interface IApplicationInitializer
    {
        void Execute();
    }

    public enum DisplayType { Default, Large }

    public static class ApplicationHost<T>
    {
        public static T Application { get; internal set; }
    }
}

namespace Sdl.Desktop.IntegrationApi.Extensions
{
    using System;
    using System.Windows.Forms;

    public class ActionAttribute : Attribute
    {
        public ActionAttribute(string aId)
        {
            Id = aId;
        }

        /// <summary>
        /// aContextByType is dropped here, while Studio uses it to tie the action to the view it
        /// belongs to, such as the editor.
        /// </summary>
        public ActionAttribute(string aId, Type aContextByType) : this(aId)
        {
        }

        public string Id { get; }

        public string Icon { get; set; }
    }

    public class ActionLayoutAttribute : Attribute
    {
        /// <summary>
        /// Both constructors ignore their arguments, so nothing places the action in a ribbon or
        /// menu as Studio does. Here actions run only through the host's run command.
        /// </summary>
        public ActionLayoutAttribute(Type aLocationByType)
        {
        }

        public ActionLayoutAttribute(Type aLocationByType, int aZIndex, Sdl.Desktop.IntegrationApi.DisplayType aDisplayType)
        {
        }
    }

    public class ShortcutAttribute : Attribute
    {
        /// <summary>
        /// The key is ignored here, whereas Studio binds it as a shortcut that runs the action.
        /// </summary>
        public ShortcutAttribute(Keys aShortcut)
        {
        }
    }

    public class RibbonGroupAttribute : Attribute
    {
        public RibbonGroupAttribute(string aId)
        {
        }

        public Type ContextByType { get; set; }
    }

    public class RibbonGroupLayoutAttribute : Attribute
    {
        public Type LocationByType { get; set; }
    }

    public class ApplicationInitializerAttribute : Attribute
    {
    }
}

namespace Sdl.TranslationStudioAutomation.IntegrationApi.Internal
{
    using System;
    using System.Linq;

    public class SdlTradosStudioApplication
    {
        readonly object[] mControllers = { new ProjectsController(), new FilesController(), new EditorController() };

        /// <summary>
        /// Only these three controllers exist in this stub, so asking for any other type throws
        /// from First.
        /// </summary>
        public T GetController<T>() => mControllers.OfType<T>().First();

        public event EventHandler Closing;

        internal void Close() => Closing?.Invoke(this, EventArgs.Empty);
    }
}

namespace Sdl.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations
{
    public static class TranslationStudioDefaultRibbonTabs
    {
        public class HomeRibbonTabLocation { }

        public class EditorReviewRibbonTabLocation { }
    }

    public static class TranslationStudioDefaultContextMenus
    {
        public class ProjectsContextMenuLocation { }

        public class FilesContextMenuLocation { }
    }
}

namespace Sdl.TranslationStudioAutomation.IntegrationApi
{
    using Sdl.Desktop.IntegrationApi;
    using Sdl.ProjectAutomation.Core;
    using Sdl.ProjectAutomation.FileBased;
    using Sdl.TranslationStudioAutomation.IntegrationApi.Internal;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class SdlTradosStudio
    {
        public static SdlTradosStudioApplication Application => ApplicationHost<SdlTradosStudioApplication>.Application;
    }

    public class ProjectsController
    {
        internal readonly List<FileBasedProject> Projects = new List<FileBasedProject>();

        public FileBasedProject CurrentProject { get; internal set; }

        public IEnumerable<FileBasedProject> SelectedProjects { get; internal set; } = new FileBasedProject[0];

        public IEnumerable<FileBasedProject> GetProjects() => Projects;
    }

    public class FilesController
    {
        public FileBasedProject CurrentProject => SdlTradosStudio.Application.GetController<ProjectsController>().CurrentProject;

        public IEnumerable<ProjectFile> SelectedFiles { get; internal set; } = new ProjectFile[0];
    }

    public enum EditingMode { Translation, Review }

    public class Document
    {
        internal Document(ProjectFile aFile, EditingMode aMode)
        {
            Files = new[] { aFile };
            Mode = aMode;
        }

        public IEnumerable<ProjectFile> Files { get; }

        internal EditingMode Mode { get; }

        internal string ActiveSegmentId { get; private set; }

        public void SetActiveSegmentPair(ProjectFile aFile, string aSegmentId) => SetActiveSegmentPair(aFile, aSegmentId, false);

        /// <summary>
        /// Throws, as Studio does, for a file that is not in the document or a segment that is not
        /// in the file.
        /// </summary>
        public void SetActiveSegmentPair(ProjectFile aFile, string aSegmentId, bool aSetFocus)
        {
            if (!Files.Any(f => f.Id == aFile.Id) || !aFile.Segments.Any(s => (string)s.Attribute("id") == aSegmentId))
                throw new ArgumentException("No segment " + aSegmentId + " in " + aFile.LocalFilePath);
            // The three-argument call ignores aSetFocus, which in Studio also moves keyboard focus
            // to the editor when true.
            ActiveSegmentId = aSegmentId;
        }
    }

    public class EditorController
    {
        internal readonly List<Document> Documents = new List<Document>();

        public Document ActiveDocument { get; private set; }

        public void Open(ProjectFile aFile, EditingMode aMode)
        {
            Documents.Add(new Document(aFile, aMode));
            Activate(Documents.Last());
        }

        /// <summary>
        /// Opens a file that no project holds, on its own.
        /// </summary>
        public void Open(string aFilePath) => Open(new ProjectFile(aFilePath, null, FileRole.Translatable, false, false), EditingMode.Translation);

        /// <summary>
        /// Brings the editor view to the front; the stand-in has only the one window.
        /// </summary>
        public void Activate()
        {
        }

        public void Activate(Document aDocument)
        {
            Activate();
            ActiveDocument = aDocument;
        }

        public IEnumerable<Document> GetDocuments() => Documents;
    }
}
