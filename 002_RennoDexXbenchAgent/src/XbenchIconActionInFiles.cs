/*
 * A large ribbon button in the Files view's Xbench group that captures the UI scheduler for
 * segment positioning and then runs HelpersPool.QACurrentProject.
 */
namespace RennoDex.Xbench.Agent
{
    using Sdl.Desktop.IntegrationApi;
    using Sdl.Desktop.IntegrationApi.Extensions;

    [Action("XbenchIconActionInFiles", Icon = "Xbench")]
    [ActionLayout(typeof(XbenchRibbonGroupInFiles), 0, DisplayType.Large)]
    public class XbenchIconActionInFiles : AbstractAction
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
