/*
 * A Projects-view context-menu action that runs HelpersPool.QAProject on the selected project.
 * First it captures the UI scheduler so that later positioning requests from the pipe service can
 * run on the UI thread.
 */
namespace RennoDex.Xbench.Agent
{
    using Sdl.Desktop.IntegrationApi;
    using Sdl.Desktop.IntegrationApi.Extensions;
    using Sdl.TranslationStudioAutomation.IntegrationApi;
    using Sdl.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;
    using System.Linq;
    using System.Windows.Forms;

    [Action("QAProjectFromProjectsView", typeof(FilesController), Icon = "Xbench")]
    [ActionLayout(typeof(TranslationStudioDefaultContextMenus.ProjectsContextMenuLocation), 0, DisplayType.Default)]
    public class QAProjectFromProjectsView : AbstractAction
    {
        #region Protected Methods
        protected override void Execute()
        {
            SegmentPositioner.SetUIContextIfNull();
            ProjectsController lprojectsController = HelpersPool.GetProjectsController();

            // Selecting zero or several projects is refused with a message box, because only one
            // project can be handed to QAProject.
            if (lprojectsController.SelectedProjects.Count() != 1)
            {
                MessageBox.Show("You must select one and only one project.");
                return;
            }

            HelpersPool.QAProject(lprojectsController.SelectedProjects.ElementAt(0));
        }
        #endregion Protected Methods
    }
}
