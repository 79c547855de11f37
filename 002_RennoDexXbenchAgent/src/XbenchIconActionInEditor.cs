/*
 * A large ribbon button in the Editor's Xbench group that captures the UI scheduler for segment
 * positioning and then runs HelpersPool.QACurrentProject.
 */
namespace RennoDex.Xbench.Agent
{
    using Sdl.Desktop.IntegrationApi;
    using Sdl.Desktop.IntegrationApi.Extensions;

    [Action("XbenchIconActionInEditor", Icon = "Xbench")]
    [ActionLayout(typeof(XbenchRibbonGroupInEditor), 0, DisplayType.Large)]
    public class XbenchIconActionInEditor : AbstractAction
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
