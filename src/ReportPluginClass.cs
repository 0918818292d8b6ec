using System.Windows.Forms;
using Bis.Configuration.Platform;
using Bis.Core.Navigation;
using Bis.Configuration;

namespace DistributedReportsConfig 
{
	/// <summary>
	/// Summary description for ReportPluginClass.
	/// </summary>
	public class ReportPluginClass:PlatformPlugin
	{
	    public ReportPluginClass()
		{
		}

        protected override IConfiguratorClass ConfiguratorClass
        {
            // Each read creates a new ReportConfigClass, and toolsItem is kept per instance.
            get { return new ReportConfigClass(); }
        }
	}
}
