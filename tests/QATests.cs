/*
 * Each test runs a QA action of one plug-in in a session and uses XbenchProjectFiles to check
 * which target files are in the Xbench project that Xbench was started on; null means Xbench was
 * not started. Dialogs take the queued answers in order, each answer a ";"-separated list of
 * commands, and any dialog beyond them gets "click OK". Expected file lists are compared in order,
 * as LANGUAGE/NAME. PluginMessage reads the expected dialog texts from the plug-in's resources.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace RennoDex.Xbench.Agent.Tests
{
    /// <summary>
    /// The QA actions: each makes an Xbench project of the right files and starts Xbench on it.
    /// </summary>
    public class QATests
    {
        /// <summary>
        /// The de-DE target files of Sample, in the order they are expected in the Xbench project.
        /// </summary>
        static readonly string[] German = { "de-DE/Welcome.docx.sdlxliff", "de-DE/Manual.docx.sdlxliff" };
        static readonly string[] All = { "de-DE/Welcome.docx.sdlxliff", "de-DE/Manual.docx.sdlxliff", "fr-FR/Welcome.docx.sdlxliff", "fr-FR/Manual.docx.sdlxliff" };

        [Theory, MemberData(nameof(StudioSession.Plugins), MemberType = typeof(StudioSession))]
        public void RibbonActionsQATheCurrentProjectInTheChosenLanguage(string aPlugin) => StudioSession.OnUiThread(() =>
        {
            using (var lStudio = new StudioSession(aPlugin))
            {
                // With no current project the action only shows a message, and because Run deleted
                // the marker first, null proves Xbench was not started.
                Assert.Contains(PluginMessage("NEED_ACTIVE_PROJECT"), lStudio.Run("run XbenchIconActionInProjects"));
                Assert.Null(lStudio.XbenchProjectFiles());

                lStudio.Run("current Sample");
                foreach (string lAction in new[] { "XbenchIconActionInProjects", "XbenchIconActionInFiles", "XbenchIconActionInEditor" })
                {
                    // The dialog lists All Languages at index 0 and then each target language, so
                    // "choose 1" picks de-DE, and each of the three ribbon actions gives the same
                    // project.
                    Assert.Contains("[dialog] Choose Language:  [0] All Languages [1] de-DE [2] fr-FR", lStudio.Run("run " + lAction, "choose 1;click OK"));
                    Assert.Equal(German, lStudio.XbenchProjectFiles());
                }
                // Cancelling the language dialog starts nothing.
                lStudio.Run("run XbenchIconActionInProjects", "click Cancel");
                Assert.Null(lStudio.XbenchProjectFiles());
            }
        });

        [Theory, MemberData(nameof(StudioSession.Plugins), MemberType = typeof(StudioSession))]
        public void ProjectsViewQAsExactlyOneSelectedProject(string aPlugin) => StudioSession.OnUiThread(() =>
        {
            string lOther = StudioSession.WriteProject("Other", "de-DE Translatable " + StudioSession.Sample + "de-DE/Manual.docx.sdlxliff");
            using (var lStudio = new StudioSession(aPlugin, StudioSession.Sample + "Sample.project", lOther))
            {
                // Zero selected projects and two selected projects both get this message, and
                // Xbench does not start.
                Assert.Contains("You must select one and only one project.", lStudio.Run("run QAProjectFromProjectsView"));
                lStudio.Run("projects Sample Other");
                Assert.Contains("You must select one and only one project.", lStudio.Run("run QAProjectFromProjectsView"));
                Assert.Null(lStudio.XbenchProjectFiles());

                lStudio.Run("projects Sample");
                Assert.Contains("Choose Language", lStudio.Run("run QAProjectFromProjectsView", "choose 0;click OK"));
                Assert.Equal(All, lStudio.XbenchProjectFiles());
            }
        });

        [Theory, MemberData(nameof(StudioSession.Plugins), MemberType = typeof(StudioSession))]
        public void FilesViewQAsTheSelectedFilesLanguageOrEveryLanguage(string aPlugin) => StudioSession.OnUiThread(() =>
        {
            using (var lStudio = new StudioSession(aPlugin))
            {
                lStudio.Run("current Sample");
                // With a target file selected, its language is taken without asking, and every
                // file of that language goes in, not just the selected one.
                lStudio.Run("files fr-FR/Manual.docx.sdlxliff");
                Assert.DoesNotContain("[dialog]", lStudio.Run("run QAProjectFromFilesView"));
                Assert.Equal(new[] { "fr-FR/Welcome.docx.sdlxliff", "fr-FR/Manual.docx.sdlxliff" }, lStudio.XbenchProjectFiles());

                // A selected source file gives no language, so the dialog comes up as it does with
                // no selection, and choosing 0 takes all four target files.
                lStudio.Run("files en-US/Manual.docx.sdlxliff");
                Assert.Contains("Choose Language", lStudio.Run("run QAProjectFromFilesView", "choose 0;click OK"));
                Assert.Equal(All, lStudio.XbenchProjectFiles());

                lStudio.Run("files");
                Assert.Contains("Choose Language", lStudio.Run("run QAProjectFromFilesView", "choose 2;click OK"));
                Assert.Equal(new[] { "fr-FR/Welcome.docx.sdlxliff", "fr-FR/Manual.docx.sdlxliff" }, lStudio.XbenchProjectFiles());
            }
        });

        [Theory, MemberData(nameof(StudioSession.Plugins), MemberType = typeof(StudioSession))]
        public void FilesViewQAsExactlyTheSelectedTargetFiles(string aPlugin) => StudioSession.OnUiThread(() =>
        {
            using (var lStudio = new StudioSession(aPlugin))
            {
                lStudio.Run("current Sample");
                // Only the selected files go in, across languages, with no language dialog.
                lStudio.Run("files de-DE/Manual.docx.sdlxliff fr-FR/Welcome.docx.sdlxliff");
                Assert.DoesNotContain("[dialog]", lStudio.Run("run QASelectedFilesFromFilesView"));
                Assert.Equal(new[] { "de-DE/Manual.docx.sdlxliff", "fr-FR/Welcome.docx.sdlxliff" }, lStudio.XbenchProjectFiles());

                lStudio.Run("files en-US/Manual.docx.sdlxliff de-DE/Manual.docx.sdlxliff");
                Assert.Contains("You must select a target language file, not a source language file.", lStudio.Run("run QASelectedFilesFromFilesView"));
                lStudio.Run("files");
                // With nothing selected, no dialog comes up and Xbench is not started.
                Assert.DoesNotContain("[dialog]", lStudio.Run("run QASelectedFilesFromFilesView"));
                Assert.Null(lStudio.XbenchProjectFiles());
            }
        });

        [Theory, MemberData(nameof(StudioSession.Plugins), MemberType = typeof(StudioSession))]
        public void XbenchNotRecordedStartsNothing(string aPlugin) => StudioSession.OnUiThread(() =>
        {
            using (var lStudio = new StudioSession(aPlugin))
            {
                lStudio.Run("current Sample");
                // A deleted setting and a path to no file both stop the action before Xbench
                // starts; Dispose puts the saved settings back.
                lStudio.SetXbenchSetting("ExecutablePath", null);
                Assert.Contains(PluginMessage("CANNOT_FIND_XBENCH"), lStudio.Run("run XbenchIconActionInProjects"));
                lStudio.SetXbenchSetting("ExecutablePath", "/nowhere/Xbench.exe");
                Assert.Contains(PluginMessage("CANNOT_FIND_XBENCH"), lStudio.Run("run XbenchIconActionInProjects"));
                Assert.Null(lStudio.XbenchProjectFiles());
            }
        });

        /// <summary>
        /// The first line of a message of the plug-in's resources, as a dialog shows it.
        /// </summary>
        public static string PluginMessage(string aKey, params object[] aValues)
        {
            // The resources are read from 002's project folder for both plug-ins.
            XDocument lResources = XDocument.Load(StudioSession.Sample + "../002_RennoDexXbenchAgent/src/PluginResources.resx");
            // First throws when no entry has the name aKey, which fails the calling test.
            string lMessage = lResources.Root.Elements("data").First(d => (string)d.Attribute("name") == aKey).Element("value").Value;
            // Only the first line is formatted, so aValues must cover the placeholders in that
            // line; for example, CANNOT_OPEN_FINALIZED_FILE is given the native file's path.
            return string.Format(lMessage.Split('\n')[0], aValues);
        }
    }
}
