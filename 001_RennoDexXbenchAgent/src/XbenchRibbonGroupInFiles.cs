/*
 * Empty ribbon group on the Home tab, tied to the Files view context; XbenchIconActionInFiles
 * places its button here through its ActionLayout attribute.
 */
using Sdl.Desktop.IntegrationApi;
using Sdl.Desktop.IntegrationApi.Extensions;
using Sdl.TranslationStudioAutomation.IntegrationApi;
using Sdl.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;

namespace RennoDex.Xbench.Agent
{
    [RibbonGroupLayout(LocationByType = typeof(TranslationStudioDefaultRibbonTabs.HomeRibbonTabLocation))]
    [RibbonGroup("XbenchRibbonGroupInFiles", ContextByType=typeof(FilesController))]
    class XbenchRibbonGroupInFiles : AbstractRibbonGroup
    {
    }
}
