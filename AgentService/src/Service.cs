/*
 * Exposes, via a remotable object, a per-instance request counter, the contents of an XML file as
 * a DataSet, and the text of an http or https page, which it also echoes to the console.
 */
using System;
using System.IO;
using System.Net;

namespace AgentService {
  // The Service class is the public class whose methods the clients invoke
  public class Service : MarshalByRefObject {
    // number of requests received by this Service object 
    private int countRequests;
    
    public string ServeAll () {
      // Pre-increment, so the first call on an object reports 1.
      return "I have received "+ ++countRequests+" comming from Server. >>>>>>>";
    } 

    public System.Data.DataSet getJobs(){
      System.Data.DataSet jobs = new System.Data.DataSet();
      // This relative path resolves against the process's current directory.
      String path = "employees.xml";
      jobs.ReadXml(path);
      return jobs;
    }
    public string getWebPage(string url){
      string content = "";
      try{
        Uri addr = new Uri(url);
        // Schemes such as file or ftp are rejected before any request is made.
        if (addr.Scheme != Uri.UriSchemeHttp && addr.Scheme != Uri.UriSchemeHttps) {
          throw new ArgumentException("Only http and https addresses are supported.", "url");
        }
        WebRequest request = WebRequest.Create(addr);
        using (WebResponse response = request.GetResponse())
        using (StreamReader s = new StreamReader(response.GetResponseStream())) {
          content = s.ReadToEnd();
        }
        Console.WriteLine("Getting from URL >>>>>>>>>>");
        Console.WriteLine(content);
      }
      catch(Exception e){
        Console.WriteLine(e.StackTrace);
        // Rethrowing keeps the original exception for the caller, so content is returned only
        // after a successful read.
        throw;
      }
      return content;

    }
  }
}
