/*
 * Empty ribbon group on the Home tab, tied to the Projects view context; XbenchIconActionInProject
 * puts its large button here through its ActionLayout attribute.
 */
using Sdl.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;
using Sdl.TranslationStudioAutomation.IntegrationApi;
using Sdl.Desktop.IntegrationApi.Extensions;
using Sdl.Desktop.IntegrationApi;

namespace RennoDex.Xbench.Agent
{
    [RibbonGroup("XbenchRibbonGroupInProjects", ContextByType=typeof(ProjectsController))]
    [RibbonGroupLayout(LocationByType=typeof(TranslationStudioDefaultRibbonTabs.HomeRibbonTabLocation))]
    class XbenchRibbonGroupInProjects : AbstractRibbonGroup
    {
    }
}
