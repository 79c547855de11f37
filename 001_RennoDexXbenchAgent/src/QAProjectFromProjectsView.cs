/*
 * Projects-view context-menu command that runs QA on one selected project through
 * HelpersPool.QAProject. The count check below keeps the later index 0 access in range.
 */
using System;
using System.Linq;
using Sdl.TranslationStudioAutomation.IntegrationApi;
using Sdl.Desktop.IntegrationApi;
using Sdl.Desktop.IntegrationApi.Extensions;
using Sdl.ProjectAutomation.FileBased;
using Sdl.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;
using Sdl.ProjectAutomation.Core;

using System.Windows.Forms;
using System.ServiceModel;

namespace RennoDex.Xbench.Agent
{
    [Action("QAProjectFromProjectsView", typeof(FilesController), Icon = nameof(PluginResources.Xbench))]
    [ActionLayout(typeof(TranslationStudioDefaultContextMenus.ProjectsContextMenuLocation), 0, DisplayType.Default)]
    public class QAProjectFromProjectsView: AbstractAction
    {
        protected override void Execute()
        {
            ProjectsController lController = HelpersPool.GetProjectsController();

            //Sanity check
            if (lController.SelectedProjects.ToArray().Length != 1)
            {
                // Zero or several selected projects both end here, without running anything.
                MessageBox.Show("You must select one and only one project.");
                return;
            }

            // SelectedProjects is enumerated again here; the check above guarantees exactly one
            // element at index 0.
            HelpersPool.QAProject(lController.SelectedProjects.ToArray()[0]);
        }
    }
}
