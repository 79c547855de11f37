using Sdl.Desktop.IntegrationApi;
using Sdl.Desktop.IntegrationApi.Extensions;
using Sdl.ProjectAutomation.Core;
using Sdl.TranslationStudioAutomation.IntegrationApi;
using Sdl.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;
using System.Linq;
using System.Windows.Forms;

namespace RennoDex.Xbench.Agent
{
    [Action("QAProjectFromFilesView", typeof(FilesController), Icon = nameof(PluginResources.Xbench))]
    [ActionLayout(typeof(TranslationStudioDefaultContextMenus.FilesContextMenuLocation))]
    public class QAProjectFromFilesView : AbstractAction
    {
        protected override void Execute()
        {
            FilesController aController = HelpersPool.GetFilesController();

            ProjectFile[] aFiles = aController.SelectedFiles.ToArray();

            bool aConfirmation = false;
            // The first selected file sets the scope: a target file limits the check to its
            // language's files.
            if (aFiles.Length != 0)
            {
                if (!aFiles[0].IsSource)
                {
                    aFiles = aController.CurrentProject.GetTargetLanguageFiles(aFiles[0].Language);
                }
                else
                {
                    // A source file widens the scope to every target language, the same as an
                    // empty selection.
                    aFiles = aController.CurrentProject.GetTargetLanguageFiles();
                    // Confirmation is requested only when all target languages are included.
                    aConfirmation = true;
                }
            }
            else
            {
                aFiles = aController.CurrentProject.GetTargetLanguageFiles();
                aConfirmation = true;
            }
            HelpersPool.CreateXbenchProjectFile(aController.CurrentProject, aFiles, aConfirmation);
        }
    }
}
