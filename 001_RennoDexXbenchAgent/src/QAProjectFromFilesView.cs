/*
 * Files-view context-menu command that sends target files of the current project to
 * HelpersPool.CreateXbenchProjectFile. A selected target file narrows the set to that file's
 * language. A selected source file, or an empty selection, takes every target language and sets
 * the language-choice flag.
 */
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
            FilesController lController = HelpersPool.GetFilesController();

            ProjectFile[] lFiles = lController.SelectedFiles.ToArray();

            bool lChooseLanguage = false;
            if (lFiles.Length != 0)
            {
                // Only the first selected file decides the branch; the other selected files are
                // not looked at.
                if (!lFiles[0].IsSource)
                {
                    lFiles = lController.CurrentProject.GetTargetLanguageFiles(lFiles[0].Language);
                }
                else
                {
                    lFiles = lController.CurrentProject.GetTargetLanguageFiles();
                    // The language choice is offered only when all target languages are included.
                    lChooseLanguage = true;
                }
            }
            else
            {
                lFiles = lController.CurrentProject.GetTargetLanguageFiles();
                // Nothing selected is handled like a selected source file: all target languages,
                // with the choice flag set.
                lChooseLanguage = true;
            }
            HelpersPool.CreateXbenchProjectFile(lController.CurrentProject, lFiles, lChooseLanguage);
        }
    }
}
