/*
 * A Files-view context-menu action that collects target-language files of the current project and
 * passes them to HelpersPool.CreateXbenchProjectFile. First it records the UI scheduler that
 * segment positioning needs.
 */
namespace RennoDex.Xbench.Agent
{
    using System.Linq;
    using Sdl.Desktop.IntegrationApi;
    using Sdl.Desktop.IntegrationApi.Extensions;
    using Sdl.TranslationStudioAutomation.IntegrationApi;
    using Sdl.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;

    [Action("QAProjectFromFilesView", typeof(FilesController), Icon = "Xbench")]
    [ActionLayout(typeof(TranslationStudioDefaultContextMenus.FilesContextMenuLocation), 0, DisplayType.Default)]
    public class QAProjectFromFilesView : AbstractAction
    {
        #region Protected Methods
        protected override void Execute()
        {
            SegmentPositioner.SetUIContextIfNull();
            var lfController = HelpersPool.GetFilesController();
            var lfiles = lfController.SelectedFiles;
            var lfilterTargetFiles = false;

            if (lfiles.Count() != 0)
            {
                // If the first selected file is a target file, every target file of the project in
                // that same language is used, so one selected French file brings in all French
                // files. A source file or an empty selection takes every target file and sets the
                // filter flag that is passed on.
                if (!lfiles.ElementAt(0).IsSource)
                    lfiles = lfController.CurrentProject.GetTargetLanguageFiles(lfiles.ElementAt(0).Language);
                else
                {
                    lfiles = lfController.CurrentProject.GetTargetLanguageFiles();
                    lfilterTargetFiles = true;
                }
            }
            else
            {
                lfiles = lfController.CurrentProject.GetTargetLanguageFiles();
                lfilterTargetFiles = true;
            }

            HelpersPool.CreateXbenchProjectFile(lfController.CurrentProject, lfiles.ToArray(), lfilterTargetFiles);
        }
        #endregion Protected Methods
    }
}
