/*
 * A Files-view context-menu action that builds an Xbench project from only the selected files,
 * passing false as the filter flag.
 */
namespace RennoDex.Xbench.Agent
{
    using System.Linq;
    using Sdl.Desktop.IntegrationApi;
    using Sdl.Desktop.IntegrationApi.Extensions;
    using Sdl.TranslationStudioAutomation.IntegrationApi;
    using Sdl.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;
    using System.Windows.Forms;

    [Action("QASelectedFilesFromFilesView", typeof(FilesController), Icon = "Xbench")]
    [ActionLayout(typeof(TranslationStudioDefaultContextMenus.FilesContextMenuLocation), 1, DisplayType.Default)]
    public class QASelectedFilesFromFilesView : AbstractAction
    {
        #region Protected Methods

        protected override void Execute()
        {
            SegmentPositioner.SetUIContextIfNull();
            var lfController = HelpersPool.GetFilesController();

            var lfiles = lfController.SelectedFiles;

            // An empty selection does nothing and shows no message.
            if (lfiles.Count() == 0)
                return;

            // Only the first selected file is checked. If it is a source file the action stops
            // with a message, so a mixed selection that starts with a target file goes through
            // unchanged.
            if (lfiles.ElementAt(0).IsSource)
            {
                MessageBox.Show("You must select a target language file, not a source language file.");
                return;
            }

            HelpersPool.CreateXbenchProjectFile(lfController.CurrentProject, lfiles.ToArray(), false);
        }
        #endregion Protected Methods
    }
}
