namespace RennoDex.Xbench.Agent
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class PluginResources
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PluginResources()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RennoDex.Xbench.Agent.PluginResources", typeof(PluginResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        public static string ASK_USE_TEMPLATE
        {
            get
            {
                return ResourceManager.GetString("ASK_USE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ASK_USE_TEMPLATE_TITLE
        {
            get
            {
                return ResourceManager.GetString("ASK_USE_TEMPLATE_TITLE", resourceCulture);
            }
        }
        
        public static string CANNOT_FIND_XBENCH
        {
            get
            {
                return ResourceManager.GetString("CANNOT_FIND_XBENCH", resourceCulture);
            }
        }
        
        public static string CANNOT_LOAD_TEMPLATE_FILE
        {
            get
            {
                return ResourceManager.GetString("CANNOT_LOAD_TEMPLATE_FILE", resourceCulture);
            }
        }
        
        public static string CANNOT_LOAD_TEMPLATE_FILE_TITLE
        {
            get
            {
                return ResourceManager.GetString("CANNOT_LOAD_TEMPLATE_FILE_TITLE", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_FINALIZED_FILE
        {
            get
            {
                return ResourceManager.GetString("CANNOT_OPEN_FINALIZED_FILE", resourceCulture);
            }
        }
        
        public static string CANNOT_POSITION_IN_MULTIFILE
        {
            get
            {
                return ResourceManager.GetString("CANNOT_POSITION_IN_MULTIFILE", resourceCulture);
            }
        }
        
        public static string INVALID_TEMPLATE_FILE
        {
            get
            {
                return ResourceManager.GetString("INVALID_TEMPLATE_FILE", resourceCulture);
            }
        }
        
        public static string INVALID_TEMPLATE_FILE_TITLE
        {
            get
            {
                return ResourceManager.GetString("INVALID_TEMPLATE_FILE_TITLE", resourceCulture);
            }
        }
        
        public static string MISSING_FILES_FOUND
        {
            get
            {
                return ResourceManager.GetString("MISSING_FILES_FOUND", resourceCulture);
            }
        }
        
        public static string MISSING_FILES_FOUND_TITLE
        {
            get
            {
                return ResourceManager.GetString("MISSING_FILES_FOUND_TITLE", resourceCulture);
            }
        }
        
        public static string NEED_ACTIVE_PROJECT
        {
            get
            {
                return ResourceManager.GetString("NEED_ACTIVE_PROJECT", resourceCulture);
            }
        }
        
        public static string OUTDATED_AND_MISSING_FILES_FOUND
        {
            get
            {
                return ResourceManager.GetString("OUTDATED_AND_MISSING_FILES_FOUND", resourceCulture);
            }
        }
        
        public static string OUTDATED_AND_MISSING_FILES_FOUND_TITLE
        {
            get
            {
                return ResourceManager.GetString("OUTDATED_AND_MISSING_FILES_FOUND_TITLE", resourceCulture);
            }
        }
        
        public static string OUTDATED_FILES_FOUND
        {
            get
            {
                return ResourceManager.GetString("OUTDATED_FILES_FOUND", resourceCulture);
            }
        }
        
        public static string OUTDATED_FILES_FOUND_TITLE
        {
            get
            {
                return ResourceManager.GetString("OUTDATED_FILES_FOUND_TITLE", resourceCulture);
            }
        }
        
        public static string Plugin_Name
        {
            get
            {
                return ResourceManager.GetString("Plugin_Name", resourceCulture);
            }
        }
        
        public static string QAProjectFromFilesView_Name
        {
            get
            {
                return ResourceManager.GetString("QAProjectFromFilesView_Name", resourceCulture);
            }
        }
        
        public static string QAProjectFromProjectsView_Name
        {
            get
            {
                return ResourceManager.GetString("QAProjectFromProjectsView_Name", resourceCulture);
            }
        }
        
        public static string QASelectedFilesFromFilesView_Name
        {
            get
            {
                return ResourceManager.GetString("QASelectedFilesFromFilesView_Name", resourceCulture);
            }
        }
        
        public static System.Drawing.Icon Xbench
        {
            get
            {
                object obj = ResourceManager.GetObject("Xbench", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string XbenchIconActionInEditor_Description
        {
            get
            {
                return ResourceManager.GetString("XbenchIconActionInEditor_Description", resourceCulture);
            }
        }
        
        public static string XbenchIconActionInEditor_Name
        {
            get
            {
                return ResourceManager.GetString("XbenchIconActionInEditor_Name", resourceCulture);
            }
        }
        
        public static string XbenchIconActionInFiles_Description
        {
            get
            {
                return ResourceManager.GetString("XbenchIconActionInFiles_Description", resourceCulture);
            }
        }
        
        public static string XbenchIconActionInFiles_Name
        {
            get
            {
                return ResourceManager.GetString("XbenchIconActionInFiles_Name", resourceCulture);
            }
        }
        
        public static string XbenchIconActionInProjects_Description
        {
            get
            {
                return ResourceManager.GetString("XbenchIconActionInProjects_Description", resourceCulture);
            }
        }
        
        public static string XbenchIconActionInProjects_Name
        {
            get
            {
                return ResourceManager.GetString("XbenchIconActionInProjects_Name", resourceCulture);
            }
        }
        
        public static string XbenchRibbonGroupInEditor_Description
        {
            get
            {
                return ResourceManager.GetString("XbenchRibbonGroupInEditor_Description", resourceCulture);
            }
        }
        
        public static string XbenchRibbonGroupInEditor_Name
        {
            get
            {
                return ResourceManager.GetString("XbenchRibbonGroupInEditor_Name", resourceCulture);
            }
        }
        
        public static string XbenchRibbonGroupInFiles_Description
        {
            get
            {
                return ResourceManager.GetString("XbenchRibbonGroupInFiles_Description", resourceCulture);
            }
        }
        
        public static string XbenchRibbonGroupInFiles_Name
        {
            get
            {
                return ResourceManager.GetString("XbenchRibbonGroupInFiles_Name", resourceCulture);
            }
        }
        
        public static string XbenchRibbonGroupInProjects_Description
        {
            get
            {
                return ResourceManager.GetString("XbenchRibbonGroupInProjects_Description", resourceCulture);
            }
        }
        
        public static string XbenchRibbonGroupInProjects_Name
        {
            get
            {
                return ResourceManager.GetString("XbenchRibbonGroupInProjects_Name", resourceCulture);
            }
        }
    }
}
