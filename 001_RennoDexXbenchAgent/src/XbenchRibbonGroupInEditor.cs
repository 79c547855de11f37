/*
 * Empty ribbon group on the Review tab, tied to the editor context; XbenchIconActionInEditor
 * places its large button here through its ActionLayout attribute.
 */
using Sdl.Desktop.IntegrationApi;
using Sdl.Desktop.IntegrationApi.Extensions;
using Sdl.TranslationStudioAutomation.IntegrationApi;
using Sdl.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;

namespace RennoDex.Xbench.Agent
{
    [RibbonGroupLayout(LocationByType = typeof(TranslationStudioDefaultRibbonTabs.EditorReviewRibbonTabLocation))]
    [RibbonGroup("XbenchRibbonGroupInEditor", ContextByType = typeof(EditorController))]
    class XbenchRibbonGroupInEditor : AbstractRibbonGroup
    {
    }
}
