/*
 * Runs the plug-in against the stub host types. Loading it gives a configurator class with a fixed
 * ID and names, and an unlicensed load leaves the Tools group empty. The viewer is created from
 * its type name, then initialized and activated before its control is read. The start button test
 * fakes the install folder and registry value, then checks the message shown and the argument the
 * started program receives.
 */
using System;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bis.Configuration;
using Bis.Configuration.Platform.Shared.Interface;
using Bis.Core.Navigation;
using DistributedReportsConfig;
using Microsoft.Win32;
using Xunit;

public class PluginTests
{
	[Fact]
	public void PluginLoadGivesTheConfiguratorClass()
	{
		IConfiguratorClass cls = new ReportPluginClass().GetConfiguratorClass();
		IDisplayPassport passport = (IDisplayPassport)cls;

		// The stub ConfiguratorClassID prints its Guid in braces and upper case, so the expected
		// text takes that form.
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
		// The stub licence always refuses, so no item is added. Items creates an empty group on
		// first read, so these checks find a group rather than a missing key.
		Assert.Empty(layout.Items(PublicDeclares.ToolsGroupId));
		cls.OnUnloadConfiguration(services);
		Assert.Empty(layout.Items(PublicDeclares.ToolsGroupId));
	}

	/// <summary>Creates the Tools entry's viewer from its type name, as the host does.</summary>
	static IConfigurationViewer OpenViewer()
	{
		IConfigurationViewer viewer = (IConfigurationViewer)Activator.CreateInstance(
			Type.GetType("DistributedReportsConfig.configToolPluginUI, DistributedReportsConfig", true));
		// No host is passed, so the viewer must work without one for these tests.
		viewer.Initialize(null);
		viewer.Activate(null);
		return viewer;
	}

	[Fact]
	public void ViewerShowsTheResourceTexts()
	{
		Control panel = OpenViewer().Control;

		Assert.Equal("Start configuration", panel.Controls["button1"].Text);
		Assert.Equal("Starts the configuration program of the distributed reports.", panel.Controls["label1"].Text);
	}

	/// <summary>Clicks the viewer's start button; returns the text of the message box it showed, closed from here.</summary>
	static string ClickStart()
	{
		string message = null;
		using (Form form = new Form())
		using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
		{
			Control panel = OpenViewer().Control;
			form.Controls.Add(panel);
			form.Show();
			// PerformClick blocks while the modal box is open, but this timer still ticks on the
			// same UI thread. It finds the form other than the test form, reads its non-public
			// msgbox_text field, and closes it so the click returns. If no box shows, message
			// stays null.
			timer.Tick += delegate
			{
				foreach (Form box in Application.OpenForms)
					if (box != form)
					{
						message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
						box.Close();
						return;
					}
			};
			timer.Start();
			((Button)panel.Controls["button1"]).PerformClick();
		}
		return message;
	}

	[Fact]
	public void StartButtonStartsTheReportsProgram()
	{
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		// Points Mono's file-based registry into the temp folder, so the LocalMachine key written
		// below lands there.
		Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(dir, "registry"));
		string program = Path.Combine(dir, "Tools/DistributedBISReports/DistributedBISReportConfig.exe");
		Directory.CreateDirectory(Path.GetDirectoryName(program));
		// The fake program is a shell script that writes its first argument to a file with its own
		// name plus .arg.
		File.WriteAllText(program, "#!/bin/sh\necho \"$1\" > \"$0.arg\"\n");
		Process.Start("chmod", "+x " + program).WaitForExit();

		using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Security Systems\Platform"))
		{
			key.SetValue("InstallationPath", "");
			Assert.Equal("Path not found", ClickStart());
			key.SetValue("InstallationPath", dir);
			Assert.Null(ClickStart());
		}
		// Polls up to 100 times at 100 ms each, about 10 seconds, for the script's file to appear.
		for (int i = 0; i < 100 && !File.Exists(program + ".arg"); i++)
			Thread.Sleep(100);
		// echo ends the written argument with a newline.
		Assert.Equal("c8b1ef81-9241-4f4d-a9f5-dd949fd7e1ca\n", File.ReadAllText(program + ".arg"));
		Directory.Delete(dir, true);
	}
}
