using System;
using System.Linq;
using Sdl.TranslationStudioAutomation.IntegrationApi;
using Sdl.Desktop.IntegrationApi;
using Sdl.Desktop.IntegrationApi.Extensions;
using Sdl.ProjectAutomation.Core;
using Sdl.ProjectAutomation.FileBased;
using Sdl.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;
using System.Windows.Forms;
using System.ServiceModel;

namespace RennoDex.Xbench.Agent
{
    [Action("QASelectedFilesFromFilesView", typeof(FilesController), Icon = nameof(PluginResources.Xbench))]
    [ActionLayout(typeof(TranslationStudioDefaultContextMenus.FilesContextMenuLocation), 1, DisplayType.Default)]
    public class QASelectedFilesFromFilesView: AbstractAction
    {
        protected override void Execute()
        {
            FilesController aController = HelpersPool.GetFilesController();

            ProjectFile[] aFiles = aController.SelectedFiles.ToArray();
            // An empty selection returns quietly, with no message.
            if (aFiles.Length == 0) return;
            // Only the first file's IsSource is tested; the rest of the selection is passed on as
            // is.
            if (aFiles[0].IsSource)
            {
                MessageBox.Show("You must select a target language file, not a source language file.");
                return;
            }

            // false skips the confirmation that the all-languages path in the project command asks
            // for.
            HelpersPool.CreateXbenchProjectFile(aController.CurrentProject, aFiles, false);
        }
    }    
}
