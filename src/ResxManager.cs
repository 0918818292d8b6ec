/*
 * Gives the plug-in its texts and icon from resources embedded in its own assembly. Each string
 * property looks its key up through one shared ResourceManager, and the icon is built from a
 * manifest resource stream.
 */
using System.Drawing;
using System.Resources;

namespace DistributedReportsConfig
{
	/// <summary>
	/// The plug-in's strings, read from ResxManager.resx, and its icon, read from the embedded RS_DB.ico.
	/// </summary>
	internal class ResxManager
	{
		/// <summary>
		/// The base name is this class's full name, so lookups go to the resources compiled from
		/// ResxManager.resx beside it, in the current UI culture; a key that isn't there gives
		/// null.
		/// </summary>
		private static readonly ResourceManager resourceManager = new ResourceManager(typeof(ResxManager).FullName, typeof(ResxManager).Assembly);

		internal static string Distributed_reports_configuration { get { return resourceManager.GetString("Distributed_reports_configuration"); } }

		internal static string Configure_Distributed_reports_description { get { return resourceManager.GetString("Configure_Distributed_reports_description"); } }

		internal static string Rootname { get { return resourceManager.GetString("Rootname"); } }

		internal static string Start_config_description { get { return resourceManager.GetString("Start_config_description"); } }

		internal static string start_configuration { get { return resourceManager.GetString("start_configuration"); } }

		internal static string Path_not_found { get { return resourceManager.GetString("Path_not_found"); } }

		internal static Icon RS_DB
		{
			// Each read opens the stream again and builds a new Icon. The name must match the
			// embedded file's namespace-qualified name exactly.
			get { return new Icon(typeof(ResxManager).Assembly.GetManifestResourceStream("DistributedReportsConfig.RS_DB.ico")); }
		}
	}
}
