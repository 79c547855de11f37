/*
 * Large button placed first in the Home tab's Xbench group for the Projects view, running
 * HelpersPool.QACurrentProject like the Editor and Files buttons.
 */
using System;
using Sdl.TranslationStudioAutomation.IntegrationApi;
using Sdl.Desktop.IntegrationApi;
using Sdl.Desktop.IntegrationApi.Extensions;
using Sdl.ProjectAutomation.Core;
using Sdl.ProjectAutomation.FileBased;
using System.ServiceModel;
using System.Windows.Forms;
using WinFormsKeys = System.Windows.Forms.Keys;

namespace RennoDex.Xbench.Agent
{
    [Action("XbenchIconActionInProjects", Icon = nameof(PluginResources.Xbench))]
    [ActionLayout(typeof(XbenchRibbonGroupInProjects), 0, DisplayType.Large)]
    [Shortcut(WinFormsKeys.F8|WinFormsKeys.Alt)]
    public class XbenchIconActionInProject : AbstractAction
    {
        protected override void Execute()
        {
            HelpersPool.QACurrentProject();
        }
    }
}
