// Stand-in for the types of the host program that loads the plug-in; the host can't be had here.
// Only the members that the plug-in and the host example call.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Bis.Configuration
{
	public interface IConfiguratorClass
	{
		ConfiguratorClassID ID { get; }
		bool CanCreate(string computerName, IConfiguration cfg);
		IConfigurator DoMake(ConnectionData connectionData, ConfiguratorID configuratorId);
		void OnLoadConfiguration(IServiceProvider services);
		void OnUnloadConfiguration(IServiceProvider services);
		string PropertyPageTypeName { get; }
		string ViewerTypeName { get; }
		string RootName { get; }
	}

	public interface IDisplayPassport
	{
		string Description { get; }
		string DisplayName { get; set; }
		Icon UiIcon { get; }
	}

	public interface IConfigurationViewer
	{
		void Initialize(Bis.Configuration.Platform.Server.Interface.IConfigurationViewerHost host);
		void Activate(object context);
		void Deactivate();
		void Deinitialize();
		Control Control { get; }
	}

	public interface IConfiguration { }

	public interface IConfigurator { }

	public class ConnectionData { }

	public class ConfiguratorID { }

	public class ConfiguratorClassID
	{
		private readonly Guid id;

		public ConfiguratorClassID(string id) { this.id = new Guid(id); }

		public override string ToString() { return id.ToString("B").ToUpperInvariant(); }
	}
}

namespace Bis.Configuration.Platform
{
	public abstract class PlatformPlugin
	{
		protected abstract IConfiguratorClass ConfiguratorClass { get; }

		/// <summary>The host reads the plug-in's configurator class once through this.</summary>
		public IConfiguratorClass GetConfiguratorClass() { return ConfiguratorClass; }
	}
}

namespace Bis.Configuration.Platform.Server.Interface
{
	/// <summary>The host side that a viewer is initialized with.</summary>
	public interface IConfigurationViewerHost { }
}

namespace Bis.Configuration.Platform.Shared.Interface
{
	public static class PublicDeclares
	{
		public const string ToolsGroupId = "Tools";
	}
}

namespace Bis.Core
{
	public class BisLogger
	{
		public static readonly BisLogger Instance = new BisLogger();

		public void WriteError(string message) { Console.Error.WriteLine(message); }
	}
}

namespace Bis.Core.Navigation
{
	public interface INviItem
	{
		string DisplayName { get; }
		Icon Icon { get; }
		string ViewerTypeName { get; }
	}

	public class NviItem : INviItem
	{
		public string DisplayName { get; private set; }
		public Icon Icon { get; private set; }
		public string ViewerTypeName { get; private set; }

		public static INviItem DoMake(string displayName, Icon icon, string viewerTypeName, object propertyPage, object context, int order)
		{
			return new NviItem { DisplayName = displayName, Icon = icon, ViewerTypeName = viewerTypeName };
		}
	}

	public interface INviLayoutService
	{
		bool ExistItem(string groupId, INviItem item);
		void AddItemToGroup(string groupId, INviItem item);
		void RemoveItemFromGroup(string groupId, INviItem item);
	}

	/// <summary>The host's layout service: keeps the items of each group.</summary>
	public class NviLayoutService : INviLayoutService
	{
		private readonly Dictionary<string, List<INviItem>> groups = new Dictionary<string, List<INviItem>>();

		public List<INviItem> Items(string groupId)
		{
			List<INviItem> items;
			if (!groups.TryGetValue(groupId, out items))
				groups[groupId] = items = new List<INviItem>();
			return items;
		}

		public bool ExistItem(string groupId, INviItem item) { return Items(groupId).Contains(item); }

		public void AddItemToGroup(string groupId, INviItem item) { Items(groupId).Add(item); }

		public void RemoveItemFromGroup(string groupId, INviItem item) { Items(groupId).Remove(item); }
	}
}
