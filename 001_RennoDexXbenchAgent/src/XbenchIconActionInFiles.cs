/*
 * Large button placed first in the Home tab's Xbench group for the Files view; it makes the same
 * HelpersPool.QACurrentProject call as the Editor and Projects buttons.
 */
using System;
using Sdl.TranslationStudioAutomation.IntegrationApi;
using Sdl.Desktop.IntegrationApi;
using Sdl.Desktop.IntegrationApi.Extensions;
using Sdl.ProjectAutomation.FileBased;

namespace RennoDex.Xbench.Agent
{
    [Action("XbenchIconActionInFiles", Icon = nameof(PluginResources.Xbench))]
    [ActionLayout(typeof(XbenchRibbonGroupInFiles), 0, DisplayType.Large)]
    public class XbenchIconActionInFiles : AbstractAction
    {
        protected override void Execute()
        {
            HelpersPool.QACurrentProject();
        }
    }
}
