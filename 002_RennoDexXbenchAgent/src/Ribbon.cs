/*
 * Declares three empty ribbon groups that hold the Xbench icon actions. One appears with the
 * Projects view and one with the Files view, both on the Home tab, and one appears with the Editor
 * on the Editor Review tab. Actions attach to a group by naming its type in their ActionLayout.
 */
namespace RennoDex.Xbench.Agent
{
    using Sdl.Desktop.IntegrationApi;
    using Sdl.Desktop.IntegrationApi.Extensions;
    using Sdl.TranslationStudioAutomation.IntegrationApi;
    using Sdl.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;

    [RibbonGroup("XbenchRibbonGroupInProjects", ContextByType = typeof(ProjectsController))]
    [RibbonGroupLayout(LocationByType = typeof(TranslationStudioDefaultRibbonTabs.HomeRibbonTabLocation))]
    class XbenchRibbonGroupInProjects : AbstractRibbonGroup
    {
    }

    [RibbonGroup("XbenchRibbonGroupInFiles", ContextByType = typeof(FilesController))]
    [RibbonGroupLayout(LocationByType = typeof(TranslationStudioDefaultRibbonTabs.HomeRibbonTabLocation))]
    class XbenchRibbonGroupInFiles : AbstractRibbonGroup
    {
    }

    [RibbonGroup("XbenchRibbonGroupInEditor", ContextByType = typeof(EditorController))]
    [RibbonGroupLayout(LocationByType = typeof(TranslationStudioDefaultRibbonTabs.EditorReviewRibbonTabLocation))]
    class XbenchRibbonGroupInEditor : AbstractRibbonGroup
    {
    }
}
