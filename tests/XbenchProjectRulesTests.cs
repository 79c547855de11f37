/*
 * Each test writes project files to the temporary folder, runs the projects ribbon action and
 * checks both the dialog it shows and the files of the Xbench project that Xbench was started on.
 * Dialogs are matched as "[dialog] title: message", followed by the listed paths, with the texts
 * taken from the plug-in's resources. The template test sets ProjectTemplate after the session
 * starts, because the session constructor deletes it and Dispose restores it.
 */
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace RennoDex.Xbench.Agent.Tests
{
    /// <summary>
    /// The rules that the Xbench project is made by: files missing or out of date on disk, and
    /// Xbench's project template.
    /// </summary>
    public class XbenchProjectRulesTests
    {
        static readonly string German = StudioSession.Sample + "de-DE/";
        /// <summary>
        /// A path with no file on disk, so it is listed as missing.
        /// </summary>
        const string Gone = "/nowhere/Gone.docx.sdlxliff";

        [Theory, MemberData(nameof(StudioSession.Plugins), MemberType = typeof(StudioSession))]
        public void MissingAndOutOfDateFilesAreNamedAndOnlyFilesOnDiskGoIn(string aPlugin) => StudioSession.OnUiThread(() =>
        {
            // A trailing OutOfDate on a project line marks that file out of date, and Missing,
            // OutOfDate and Both each mix the two kinds of file differently.
            using (var lStudio = new StudioSession(aPlugin,
                StudioSession.WriteProject("Missing", "de-DE Translatable " + German + "Welcome.docx.sdlxliff", "de-DE Translatable " + Gone),
                StudioSession.WriteProject("OutOfDate", "de-DE Translatable " + German + "Welcome.docx.sdlxliff OutOfDate", "de-DE Translatable " + German + "Manual.docx.sdlxliff"),
                StudioSession.WriteProject("Both", "de-DE Translatable " + German + "Welcome.docx.sdlxliff OutOfDate", "de-DE Translatable " + Gone)))
            {
                lStudio.Run("current Missing");
                string lShown = lStudio.Run("run XbenchIconActionInProjects");
                Assert.Contains("[dialog] " + QATests.PluginMessage("MISSING_FILES_FOUND_TITLE") + ": " + QATests.PluginMessage("MISSING_FILES_FOUND") + "\n" + Gone, lShown);
                // The missing file is named and left out, and the file on disk goes in.
                Assert.Equal(new[] { "de-DE/Welcome.docx.sdlxliff" }, lStudio.XbenchProjectFiles());

                lStudio.Run("current OutOfDate");
                lShown = lStudio.Run("run XbenchIconActionInProjects");
                Assert.Contains("[dialog] " + QATests.PluginMessage("OUTDATED_FILES_FOUND_TITLE") + ": " + QATests.PluginMessage("OUTDATED_FILES_FOUND") + "\n" + German + "Welcome.docx.sdlxliff |", lShown);
                // An out-of-date file is named but still goes in, since it is on disk.
                Assert.Equal(new[] { "de-DE/Welcome.docx.sdlxliff", "de-DE/Manual.docx.sdlxliff" }, lStudio.XbenchProjectFiles());

                lStudio.Run("current Both");
                lShown = lStudio.Run("run XbenchIconActionInProjects");
                Assert.Contains("[dialog] " + QATests.PluginMessage("OUTDATED_AND_MISSING_FILES_FOUND_TITLE") + ": " + QATests.PluginMessage("OUTDATED_AND_MISSING_FILES_FOUND") + "\n" + German + "Welcome.docx.sdlxliff\n", lShown);
                // Both lists share one dialog, with the out-of-date file right after the message
                // and the missing one later, and only the file on disk goes in.
                Assert.Contains("\n" + Gone + " |", lShown);
                Assert.Equal(new[] { "de-DE/Welcome.docx.sdlxliff" }, lStudio.XbenchProjectFiles());
            }
        });

        [Theory, MemberData(nameof(StudioSession.Plugins), MemberType = typeof(StudioSession))]
        public void TheProjectTemplateIsUsedWhenTheUserAgrees(string aPlugin) => StudioSession.OnUiThread(() =>
        {
            string lTemplate = Path.Combine(Path.GetTempPath(), "Template.xbp");
            File.WriteAllText(lTemplate, "<XbenchProject><Checks>Tags Numbers</Checks></XbenchProject>");
            using (var lStudio = new StudioSession(aPlugin))
            {
                lStudio.Run("current Sample");
                lStudio.SetXbenchSetting("ProjectTemplate", lTemplate);
                // Answers are used in order: the first picks de-DE in the language dialog, and the
                // second says Yes to using the template.
                Assert.Contains("[dialog] " + QATests.PluginMessage("ASK_USE_TEMPLATE_TITLE") + ": " + QATests.PluginMessage("ASK_USE_TEMPLATE", lTemplate) + " | buttons: Yes No",
                    lStudio.Run("run XbenchIconActionInProjects", "choose 1;click OK", "click Yes"));
                Assert.Equal(new[] { "de-DE/Welcome.docx.sdlxliff", "de-DE/Manual.docx.sdlxliff" }, lStudio.XbenchProjectFiles(out XDocument lXbenchProject));
                // The template's Checks element is carried into the Xbench project.
                Assert.Equal("Tags Numbers", lXbenchProject.Root.Element("Checks")?.Value);

                lStudio.Run("run XbenchIconActionInProjects", "choose 1;click OK", "click No");
                Assert.Equal(2, lStudio.XbenchProjectFiles(out lXbenchProject).Length);
                // Answering No makes the project without the template's content.
                Assert.Null(lXbenchProject.Root.Element("Checks"));

                // A template path with no file gives the load message, and an existing file that
                // is not a template gives the invalid message; in every case Xbench does not
                // start.
                foreach (var lCase in new[] { ("/nowhere/Template.xbp", "CANNOT_LOAD_TEMPLATE_FILE"), (StudioSession.Sample + "Sample.project", "INVALID_TEMPLATE_FILE"), (German + "Manual.docx.sdlxliff", "INVALID_TEMPLATE_FILE") })
                {
                    lStudio.SetXbenchSetting("ProjectTemplate", lCase.Item1);
                    Assert.Contains("[dialog] " + QATests.PluginMessage(lCase.Item2 + "_TITLE") + ": " + QATests.PluginMessage(lCase.Item2, lCase.Item1),
                        lStudio.Run("run XbenchIconActionInProjects", "choose 1;click OK", "click Yes"));
                    Assert.Null(lStudio.XbenchProjectFiles());
                }
            }
        });
    }
}
