/*
 * A Windows Forms client that builds a remote proxy to a service object when the form loads,
 * taking its address from the AgentSingleCallServiceUrl app setting. Clicking the button asks that
 * proxy for a fixed web page and shows the returned text in the multiline text box. The load
 * handler has to run before any click, because the click uses the proxy field it sets.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters;
using System.Configuration;
namespace AgentClient
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Proxy set in Form1_Load and null until then.
		/// </summary>
		private AgentService.Service agentSingleCallRem;
        private string theData;
        private System.Windows.Forms.Button btn_lwebpage;
        private System.Windows.Forms.RichTextBox rtb_page;
        private System.Windows.Forms.Label lbl_webPage;
        private System.Windows.Forms.TextBox tb_webPage;
        private System.ComponentModel.Container components;

		public Form1()
		{
			InitializeComponent();
		}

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
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.rtb_page = new System.Windows.Forms.RichTextBox();
			this.btn_lwebpage = new System.Windows.Forms.Button();
			this.lbl_webPage = new System.Windows.Forms.Label();
			this.tb_webPage = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// rtb_page
			// 
			this.rtb_page.Location = new System.Drawing.Point(8, 72);
			this.rtb_page.Name = "rtb_page";
			this.rtb_page.ReadOnly = true;
			this.rtb_page.Size = new System.Drawing.Size(472, 40);
			this.rtb_page.TabIndex = 0;
			this.rtb_page.Text = "";
			// 
			// btn_lwebpage
			// 
			this.btn_lwebpage.Location = new System.Drawing.Point(32, 24);
			this.btn_lwebpage.Name = "btn_lwebpage";
			this.btn_lwebpage.Size = new System.Drawing.Size(104, 23);
			this.btn_lwebpage.TabIndex = 1;
			this.btn_lwebpage.Text = "Call Web Page";
			this.btn_lwebpage.Click += new System.EventHandler(this.btn_lwebpage_Click);
			// 
			// lbl_webPage
			// 
			this.lbl_webPage.Location = new System.Drawing.Point(16, 408);
			this.lbl_webPage.Name = "lbl_webPage";
			this.lbl_webPage.Size = new System.Drawing.Size(456, 104);
			this.lbl_webPage.TabIndex = 2;
			// 
			// tb_webPage
			// 
			this.tb_webPage.Location = new System.Drawing.Point(8, 128);
			this.tb_webPage.Multiline = true;
			this.tb_webPage.Name = "tb_webPage";
			this.tb_webPage.Size = new System.Drawing.Size(464, 256);
			this.tb_webPage.TabIndex = 3;
			this.tb_webPage.Text = "";
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(488, 526);
			this.Controls.Add(this.tb_webPage);
			this.Controls.Add(this.lbl_webPage);
			this.Controls.Add(this.btn_lwebpage);
			this.Controls.Add(this.rtb_page);
			this.Name = "Form1";
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}
        
        private void btn_lwebpage_Click(object sender, System.EventArgs e)
        {
            // This call runs on the UI thread, so the window stays unresponsive until the remote
            // service answers. Its failure, or a form loaded without a proxy, shows in a message box.
            try
            {
                theData = agentSingleCallRem.getWebPage("http://www.amazon.com/");
                tb_webPage.Text = theData;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void Form1_Load(object sender, System.EventArgs e)
        {
            //Create a stand alone SAO proxy
            //Get the service url
            string serviceUrl = ConfigurationSettings.AppSettings["AgentSingleCallServiceUrl"];
            // GetObject only builds a proxy without reaching the server, so a wrong URL surfaces
            // at the first click.
            agentSingleCallRem = (AgentService.Service) Activator.GetObject(typeof(AgentService.Service),serviceUrl);            
        }
    }
}
