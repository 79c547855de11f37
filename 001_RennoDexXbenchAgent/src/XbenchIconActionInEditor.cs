/*
 * Large ribbon button in the Editor view's Xbench group that runs QA on the current project
 * through HelpersPool.QACurrentProject, the same call the Files and Projects buttons make.
 */
using System;
using Sdl.TranslationStudioAutomation.IntegrationApi;
using Sdl.Desktop.IntegrationApi;
using Sdl.Desktop.IntegrationApi.Extensions;
using Sdl.ProjectAutomation.FileBased;

namespace RennoDex.Xbench.Agent
{
    [Action("XbenchIconActionInEditor", Icon = nameof(PluginResources.Xbench))]
    [ActionLayout(typeof(XbenchRibbonGroupInEditor), 0, DisplayType.Large)]
    public class XbenchIconActionInEditor : AbstractAction
    {
        protected override void Execute()
        {
            HelpersPool.QACurrentProject();
        }
    }
}
