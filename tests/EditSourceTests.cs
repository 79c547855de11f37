/*
 * Each test starts a session for one plug-in, sends Xbench's Edit Source requests through Send and
 * checks each reply against what the "editor" command lists as open. A request is a letter
 * followed by "|"-separated arguments, and a file request takes a path and, optionally, a segment
 * number. Sessions run one after another on the shared UI thread, and each is disposed before the
 * next.
 */
using System.IO;
using Xunit;

namespace RennoDex.Xbench.Agent.Tests
{
    /// <summary>
    /// Xbench's requests over the named pipe, served by the worker that the plug-in starts.
    /// </summary>
    public class EditSourceTests
    {
        static readonly string GermanManual = StudioSession.Sample + "de-DE/Manual.docx.sdlxliff";

        [Theory, MemberData(nameof(StudioSession.Plugins), MemberType = typeof(StudioSession))]
        public void EditSourceOpensTheFileAtTheSegment(string aPlugin) => StudioSession.OnUiThread(() =>
        {
            string lOther = StudioSession.WriteProject("Other", "fr-FR Translatable " + StudioSession.Sample + "fr-FR/Manual.docx.sdlxliff");
            using (var lStudio = new StudioSession(aPlugin, StudioSession.Sample + "Sample.project", lOther))
            {
                // Each session clears the plug-in's captured UI context. So 002 is expected to
                // refuse the first request and open nothing until a ribbon action has run, while
                // 001 opens the file at once.
                if (aPlugin == "002")
                {
                    string lReply = lStudio.Send("F|" + GermanManual + "|2");
                    Assert.Contains(QATests.PluginMessage("NEED_TO_CLICK_XBENCH_RIBBON_ICON"), lReply);
                    Assert.EndsWith("\nNEED_TO_CLICK_XBENCH_RIBBON_ICON", lReply);
                    Assert.Contains("0 document(s) open", lStudio.Run("editor"));
                    lStudio.Run("run XbenchIconActionInProjects");
                }
                Assert.Equal("OK.0", lStudio.Send("F|" + GermanManual + "|2"));
                Assert.Equal("* " + GermanManual + " (Review) at segment 2\n1 document(s) open", lStudio.Run("editor"));
                // A second request for the same file moves the open document to segment 3 rather
                // than opening another, so the count stays at 1.
                Assert.Equal("OK.0", lStudio.Send("F|" + GermanManual + "|3"));
                Assert.Equal("* " + GermanManual + " (Review) at segment 3\n1 document(s) open", lStudio.Run("editor"));

                // A file of the other project, not yet translated through, and a file that no project holds.
                Assert.Equal("OK.0", lStudio.Send("F|" + StudioSession.Sample + "fr-FR/Manual.docx.sdlxliff|1"));
                Assert.Contains("* " + StudioSession.Sample + "fr-FR/Manual.docx.sdlxliff (Translation) at segment 1\n", lStudio.Run("editor"));
                // This request has no segment number, so the document opens with none, and the
                // count reaching 3 shows it was opened too.
                Assert.Equal("OK.0", lStudio.Send("F|" + StudioSession.Sample + "Sample.project"));
                Assert.EndsWith("* " + StudioSession.Sample + "Sample.project (Translation)\n3 document(s) open", lStudio.Run("editor"));
            }
        });

        [Theory, MemberData(nameof(StudioSession.Plugins), MemberType = typeof(StudioSession))]
        public void RequestsThatOpenNothing(string aPlugin) => StudioSession.OnUiThread(() =>
        {
            // A finalized file: the project's file is the native document beside its .sdlxliff.
            string lFinalized = Path.Combine(Path.GetTempPath(), "Final.docx");
            File.WriteAllText(lFinalized, "");
            File.Copy(GermanManual, lFinalized + ".sdlxliff", true);
            using (var lStudio = new StudioSession(aPlugin, StudioSession.WriteProject("Finalized", "de-DE Translatable " + lFinalized)))
            {
                // The ribbon action runs first so that 002 serves requests, and the replies below
                // come from the checks on each request.
                lStudio.Run("run XbenchIconActionInProjects");
                Assert.Equal("0", lStudio.Send("H"));
                Assert.Equal("FILE_NAME_MISSING", lStudio.Send("F"));
                Assert.Equal("FILE_NOT_FOUND", lStudio.Send("F|/nowhere/Manual.docx.sdlxliff"));
                Assert.Equal("UNKNOWN_COMMAND", lStudio.Send("X"));
                // The .sdlxliff of a file that its project lists by the native name is refused
                // with a message naming the native file, and no document opens.
                Assert.Contains(QATests.PluginMessage("CANNOT_OPEN_FINALIZED_FILE", lFinalized), lStudio.Send("F|" + lFinalized + ".sdlxliff|1"));
                Assert.Contains("0 document(s) open", lStudio.Run("editor"));
            }
        });

        [Theory, MemberData(nameof(StudioSession.Plugins), MemberType = typeof(StudioSession))]
        public void QuittingFreesTheAddress(string aPlugin) => StudioSession.OnUiThread(() =>
        {
            // Two sessions in a row: the second answers the version request only if quitting the
            // first released the pipe address.
            for (int i = 0; i < 2; i++)
                using (var lStudio = new StudioSession(aPlugin))
                    Assert.Equal("1.0.0.0", lStudio.Send("V"));
        });
    }
}
