// Stand-in for the host program that loads the plug-in, which can't be had here: it does the host's part and no more.
// Usage: Host.exe [assembly-qualified viewer type name to open at start]
using System;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bis.Configuration;
using Bis.Configuration.Platform;
using Bis.Configuration.Platform.Server.Interface;
using Bis.Configuration.Platform.Shared.Interface;
using Bis.Core.Navigation;

namespace Host
{
	class HostForm : Form, IConfigurationViewerHost
	{
		private IConfigurationViewer viewer;

		[STAThread]
		static void Main(string[] args)
		{
			Assembly assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DistributedReportsConfig.dll"));
			PlatformPlugin plugin = (PlatformPlugin)Activator.CreateInstance(assembly.GetTypes().First(t => t.IsSubclassOf(typeof(PlatformPlugin))));
			IConfiguratorClass configurator = plugin.GetConfiguratorClass();
			NviLayoutService layout = new NviLayoutService();
			ServiceContainer services = new ServiceContainer();
			services.AddService(typeof(INviLayoutService), layout);

			configurator.OnLoadConfiguration(services);
			string name = ((IDisplayPassport)configurator).DisplayName;
			Console.WriteLine("Plug-in loaded: {0} {1}, root name {2}", name, configurator.ID, configurator.RootName);
			PrintTools(layout);

			HostForm form = new HostForm { Text = name, Width = 900, Height = 300 };
			ListBox tools = new ListBox { Dock = DockStyle.Left, DisplayMember = "DisplayName" };
			tools.Items.AddRange(layout.Items(PublicDeclares.ToolsGroupId).ToArray());
			tools.SelectedIndexChanged += delegate { form.OpenViewer(((INviItem)tools.SelectedItem).ViewerTypeName); };
			form.Controls.Add(tools);
			if (args.Length > 0)
				form.OpenViewer(args[0]);
			Application.Run(form);

			configurator.OnUnloadConfiguration(services);
			PrintTools(layout);
		}

		static void PrintTools(NviLayoutService layout)
		{
			Console.WriteLine("Tools group: [{0}]", string.Join(", ", layout.Items(PublicDeclares.ToolsGroupId).Select(i => i.DisplayName)));
		}

		void OpenViewer(string viewerTypeName)
		{
			CloseViewer();
			viewer = (IConfigurationViewer)Activator.CreateInstance(Type.GetType(viewerTypeName, true));
			viewer.Initialize(this);
			viewer.Activate(null);
			viewer.Control.Dock = DockStyle.Fill;
			Controls.Add(viewer.Control);
			viewer.Control.BringToFront();
		}

		void CloseViewer()
		{
			if (viewer == null)
				return;
			viewer.Deactivate();
			viewer.Deinitialize();
			Controls.Remove(viewer.Control);
			viewer = null;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			CloseViewer();
			base.OnFormClosed(e);
		}
	}
}
