/*
 * Tests the remoted Service through a proxy that a static field creates once. Three tests call the
 * proxy directly. The fourth drives the client form and answers its web request from a local HTTP
 * listener that stands in as the proxy.
 */
using System;
using System.Configuration;
using System.Data;
using System.Net;
using System.Runtime.Remoting;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace AgentService {
  public class AgentTests {
    /// <summary>
    /// A static initializer runs once per type, so Configure is called only once for all tests.
    /// </summary>
    static readonly Service agent = Join();

    // Hosts the service as Server.Main does and makes the client's proxy as Form1_Load does
    static Service Join () {
      RemotingConfiguration.Configure("AgentService.exe.config", false);
      return (Service) Activator.GetObject(typeof(Service), ConfigurationManager.AppSettings["AgentSingleCallServiceUrl"]);
    }

    [Fact]
    public void ServeAllAnswersItsCount () {
      Assert.Equal("I have received 1 comming from Server. >>>>>>>", agent.ServeAll());
    }

    [Fact]
    public void GetJobsReturnsTheEmployees () {
      DataTable employees = agent.getJobs().Tables["employee"];
      Assert.Equal(2, employees.Rows.Count);
      // Rows[1] is the second of the two rows.
      Assert.Equal("Bob Jones", employees.Rows[1]["name"]);
      Assert.Equal("Accountant", employees.Rows[1]["job"]);
    }

    [Fact]
    public void GetWebPageRefusesOtherSchemes () {
      Assert.Throws<ArgumentException>(() => agent.getWebPage("ftp://example.org/"));
    }

    [Fact]
    public void CallWebPageShowsThePage () {
      HttpListener web = new HttpListener();
      web.Prefixes.Add("http://+:8082/");
      web.Start();
      WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:8082/", true);
      // Serves only one request, which is all the single button click needs.
      web.BeginGetContext(result => {
        HttpListenerContext context = web.EndGetContext(result);
        byte[] page = Encoding.UTF8.GetBytes("page of " + context.Request.Url.Host);
        context.Response.OutputStream.Write(page, 0, page.Length);
        context.Response.Close();
      }, null);
      using (Form form = new AgentClient.Form1()) {
        form.Show();
        ((Button) form.Controls["btn_lwebpage"]).PerformClick();
        Assert.Equal("page of www.amazon.com", form.Controls["tb_webPage"].Text);
      }
      web.Stop();
    }
  }
}
