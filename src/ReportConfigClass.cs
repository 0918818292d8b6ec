/*
 * Adds or removes one entry in the host's Tools navigation group based on a legacy license check,
 * and otherwise serves as a minimal configurator class. OnLoadConfiguration looks up
 * INviLayoutService and checks the license. If licensed, it creates toolsItem and adds it; if not,
 * it removes any existing entry. OnUnloadConfiguration removes the entry whenever it is present.
 * The toolsItem field is the state these two calls share, so only the instance that added the
 * entry can find and remove it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Bis.Core.Navigation;
using Bis.Configuration;
using Bis.Configuration.Platform.Server.Interface;
using Bis.Configuration.Platform.Shared.Interface;

namespace DistributedReportsConfig 
{
	/// <summary>
	/// Summary description for ReportConfigClass.
	/// </summary>
	public class ReportConfigClass:IConfiguratorClass,IDisplayPassport
	{
	#region Vars
        /// <summary>
        /// Built once in the constructor from a fixed GUID string, so every new instance reports
        /// the same class ID.
        /// </summary>
        private ConfiguratorClassID  id;
        /// <summary>
        /// Null until the first licensed load creates it; load and unload both pass this same
        /// reference to ExistItem and RemoveItemFromGroup.
        /// </summary>
        private  INviItem toolsItem;
        private string displayName = ResxManager.Distributed_reports_configuration;
        private string description = ResxManager.Configure_Distributed_reports_description;
        private string rootName = ResxManager.Rootname;
        private string itemDisplayName = ResxManager.Distributed_reports_configuration;
        private Icon itemIcon = ResxManager.RS_DB;
        /// <summary>
        /// Assembly-qualified type name of configToolPluginUI, handed to NviItem.DoMake as the
        /// Tools item's viewer name.
        /// </summary>
        private string itemViewerName = "DistributedReportsConfig.configToolPluginUI, DistributedReportsConfig";

        # endregion
        #region Functions

        /// <summary>
        /// A Constructor
        /// </summary>
        internal ReportConfigClass()
        {
                id = new ConfiguratorClassID("{1F4D341C-FB96-4D95-8A8C-053E2B3DEAC8}");
        }

        /// <summary>
        /// Returns true for any computer name and configuration.
        /// </summary>
        public bool CanCreate(string computerName, Bis.Configuration.IConfiguration cfg)
        {
            return true;
        }

        public Bis.Configuration.IConfigurator DoMake(Bis.Configuration.ConnectionData connectionData, Bis.Configuration.ConfiguratorID configuratorId)
        {
            return null ;
        }

        public Bis.Configuration.ConfiguratorClassID ID { get { return id; } }

        private bool IsLicensed()
        {
            string strDir = "", strFileName = "";
            Bis.Configuration.Legacy.LegacyConfigurationImplementationHost.Instance().LegacyControl.Axt.GetLoadedConfigPath(ref strDir, ref strFileName);
            // The answer comes from the legacy host control for the LFBisportalAdmin feature, and
            // OnLoadConfiguration queries it again on every load.
            return Bis.Configuration.Legacy.LegacyConfigurationImplementationHost.Instance().LegacyControl.Axt.IsLicensed(ParaClientAXLib.ELicenseFeature.LFBisportalAdmin);
        }

        public void OnLoadConfiguration(IServiceProvider services)
        {
            INviLayoutService customServices = services.GetService(typeof(INviLayoutService)) as INviLayoutService;

            // Without the layout service the method does nothing, so neither branch runs.
            if (null != customServices)
            {
                if (IsLicensed() == true)
                {
                    // The existence check keeps repeated licensed loads on this instance from
                    // adding a second item; on the first load toolsItem is still null when passed
                    // here.
                    if (customServices.ExistItem(Bis.Configuration.Platform.Shared.Interface.PublicDeclares.ToolsGroupId, toolsItem) == false)
                    {
                        toolsItem = NviItem.DoMake(itemDisplayName, itemIcon, itemViewerName, null, null, 1000);
                        customServices.AddItemToGroup(Bis.Configuration.Platform.Shared.Interface.PublicDeclares.ToolsGroupId,
                            toolsItem);

                    }
                }
                else
                {
                    // When the license is missing, an item added by an earlier licensed load on
                    // this same instance is taken out again.
                    if (customServices.ExistItem(Bis.Configuration.Platform.Shared.Interface.PublicDeclares.ToolsGroupId, toolsItem) == true)
                    {
                        customServices.RemoveItemFromGroup(Bis.Configuration.Platform.Shared.Interface.PublicDeclares.ToolsGroupId,
                            toolsItem);
                    }
                }
            }
        }

        /// <summary>
        /// toolsItem is kept after removal, so the next licensed load finds it absent and creates
        /// a new item.
        /// </summary>
        public void OnUnloadConfiguration(IServiceProvider services)
        {
            INviLayoutService customServices = services.GetService(typeof(INviLayoutService)) as INviLayoutService;
            
            if (null != customServices)
            {
                if (customServices.ExistItem(Bis.Configuration.Platform.Shared.Interface.PublicDeclares.ToolsGroupId, toolsItem) == true)
                {
                    customServices.RemoveItemFromGroup(Bis.Configuration.Platform.Shared.Interface.PublicDeclares.ToolsGroupId,
                        toolsItem);
                }

            }
        }
        # endregion
        # region IDisplayPassport Members

        public string Description
        {
            get
            {
                return description;
            }
        }

        public string DisplayName
        {
            get { return displayName;}
            set { displayName = value;}
        }

        public Icon UiIcon
        {
            get 
            {
                // The passport reports no icon; itemIcon is used only for the Tools item.
                return null;
            }
        }

        #endregion
        #region IConfiguratorClass Members

        /// <summary>
        /// No property page or viewer type is named here; the only viewer this class names is
        /// itemViewerName on the Tools item.
        /// </summary>
        string IConfiguratorClass.PropertyPageTypeName
        {
            get { return null; }
        }

        string IConfiguratorClass.ViewerTypeName
        {
            get {return null; }
        }

        string IConfiguratorClass.RootName
        {
            get { return this.rootName; }
        }
        #endregion
    }
}
