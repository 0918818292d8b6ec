/*
 * A user control served as a configuration viewer whose single button launches an external
 * configuration executable. The click handler reads InstallationPath from a registry key under
 * HKLM, appends the tool's relative path and starts the process with strGUIDKey as its argument.
 * An empty path shows a message instead, and any exception is shown and written to the log. The
 * IConfigurationViewer members hand the host this control and leave every lifecycle call empty.
 */
using System;
using System.Windows.Forms;
using Bis.Configuration;
using Bis.Core.Navigation;
using Bis.Configuration.Platform.Server.Interface;
using System.Drawing;

namespace DistributedReportsConfig
{
	/// <summary>
	/// Summary description for configToolPluginUI.
	/// </summary>
	public class configToolPluginUI : System.Windows.Forms.UserControl,IConfigurationViewer
	{
		#region Vars

		/// <summary>
		/// Passed unchanged as the command-line argument of the launched tool.
		/// </summary>
		private const string   strGUIDKey                      = "c8b1ef81-9241-4f4d-a9f5-dd949fd7e1ca";
        /// <summary> 
        /// Required designer variable. 
        /// </summary>
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;

		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// A constructor
		/// </summary>
		public configToolPluginUI()
		{

			InitializeComponent();
            // Replaces the literal English label text that InitializeComponent sets with the
            // resource string, so this must run after InitializeComponent.
            label1.Text = ResxManager.Start_config_description;
            button1.Text = ResxManager.start_configuration;
		}		

		#endregion

		#region Methods

        /// <summary>
        /// A Function
        /// </summary>
        /// <param name="sender"><see cref="System.Object">Object</see>Object</param>
        /// <param name="e"><see cref="System.EventArgs">EventArgs</see>EventArgs</param>
        private void button1_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strConfigurationPath;
                // If the key does not exist, OpenSubKey returns null and the GetValue call below
                // throws, which the catch reports.
                using (Microsoft.Win32.RegistryKey objInstallationRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Security Systems\Platform"))
                {
                    // Convert.ToString turns a missing value into an empty string, which the
                    // length check below turns into the Path_not_found message.
                    strConfigurationPath = Convert.ToString(objInstallationRegKey.GetValue("InstallationPath"));
                    if(strConfigurationPath.Length == 0)
                    {
                        MessageBox.Show(ResxManager.Path_not_found);
                        return;
                    }
                    // For example, an InstallationPath of C:\Platform yields
                    // C:\Platform\Tools\DistributedBISReports\DistributedBISReportConfig.exe.
                    strConfigurationPath += @"\Tools\DistributedBISReports\DistributedBISReportConfig.exe";

                    System.Diagnostics.Process.Start(strConfigurationPath,strGUIDKey);
                }
            }
            catch (Exception exc)
            {
                // The error is both shown to the user and logged, and the handler then returns
                // without launching anything.
                System.Windows.Forms.MessageBox.Show(exc.Message);
                Bis.Core.BisLogger.Instance.WriteError(exc.Message);
                return;
            }
        }

        #endregion

        # region IConfigurationViewer Members

        void IConfigurationViewer.Activate(object context)
		{
		}

		System.Windows.Forms.Control IConfigurationViewer.Control
		{
			get
			{
				// The host embeds this user control itself as the viewer's UI.
				return this;
			}
		}

		void IConfigurationViewer.Deactivate()
		{
		}

		void IConfigurationViewer.Deinitialize()
		{
		}

		void IConfigurationViewer.Initialize(IConfigurationViewerHost host)
		{
		}
		# endregion
		#region Designer Code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
            
            base.Dispose(disposing);

		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(3, 13);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(189, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = ResxManager.start_configuration;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(216, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(237, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Start the configuration tool for Distributed reports.";
            // 
            // configToolPluginUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Name = "configToolPluginUI";
            this.Size = new System.Drawing.Size(1311, 240);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
		#endregion
	}
}
