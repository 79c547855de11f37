/*
 * A large ribbon button in the Projects view's Xbench group, also bound to Alt+F8, that captures
 * the UI scheduler for segment positioning and then runs HelpersPool.QACurrentProject.
 */
namespace RennoDex.Xbench.Agent
{
    using Sdl.Desktop.IntegrationApi;
    using Sdl.Desktop.IntegrationApi.Extensions;
    using System.Windows.Forms;

    [Action("XbenchIconActionInProjects", Icon = "Xbench")]
    [ActionLayout(typeof(XbenchRibbonGroupInProjects), 0, DisplayType.Large)]
    [Shortcut(Keys.F8 | Keys.Alt)]
    public class XbenchIconActionInProject : AbstractAction
    {
        #region Protected Methods
        protected override void Execute()
        {
            SegmentPositioner.SetUIContextIfNull();
            HelpersPool.QACurrentProject();
        }
        #endregion Protected Methods
    }
}
