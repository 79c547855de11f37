/*
 * Files-view context-menu command that passes exactly the selected files to
 * HelpersPool.CreateXbenchProjectFile. Unlike the project command, it does not widen the selection
 * to a whole language. It refuses a selection whose first file is a source file.
 */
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
            FilesController lController = HelpersPool.GetFilesController();

            ProjectFile[] lFiles = lController.SelectedFiles.ToArray();
            // An empty selection does nothing and shows no message.
            if (lFiles.Length == 0) return;
            // Only the first selected file is tested for being a source file; the rest are passed
            // on without this test.
            if (lFiles[0].IsSource)
            {
                MessageBox.Show("You must select a target language file, not a source language file.");
                return;
            }

            // false skips the language choice that the all-languages path in the project command
            // offers.
            HelpersPool.CreateXbenchProjectFile(lController.CurrentProject, lFiles, false);
        }
    }    
}
