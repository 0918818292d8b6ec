using System.ComponentModel.Design;
using Bis.Configuration;
using Bis.Configuration.Platform.Shared.Interface;
using Bis.Core.Navigation;
using DistributedReportsConfig;
using Xunit;

public class PluginTests
{
	[Fact]
	public void PluginLoadGivesTheConfiguratorClass()
	{
		IConfiguratorClass cls = new ReportPluginClass().GetConfiguratorClass();
		IDisplayPassport passport = (IDisplayPassport)cls;

		Assert.Equal("{1F4D341C-FB96-4D95-8A8C-053E2B3DEAC8}", cls.ID.ToString());
		Assert.Equal("Distributed reports", cls.RootName);
		Assert.Equal("Distributed reports configuration", passport.DisplayName);
		Assert.Equal("Configure the distributed reports", passport.Description);
		Assert.True(cls.CanCreate("localhost", null));
		Assert.Null(cls.DoMake(new ConnectionData(), new ConfiguratorID()));
	}

	[Fact]
	public void UnlicensedLoadAddsNoToolsEntry()
	{
		IConfiguratorClass cls = new ReportPluginClass().GetConfiguratorClass();
		NviLayoutService layout = new NviLayoutService();
		ServiceContainer services = new ServiceContainer();
		services.AddService(typeof(INviLayoutService), layout);

		cls.OnLoadConfiguration(services);
		Assert.Empty(layout.Items(PublicDeclares.ToolsGroupId));
		cls.OnUnloadConfiguration(services);
		Assert.Empty(layout.Items(PublicDeclares.ToolsGroupId));
	}
}
