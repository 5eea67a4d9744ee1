/*
 * Loads remoting settings from the process's own config file, then blocks on ReadLine so the host
 * keeps serving until Enter.
 */
using System;
using System.Runtime.Remoting;

namespace AgentService {
  // Hosts the Service as AgentService.exe.config registers it
  public class Server {
    public static void Main () {
      RemotingConfiguration.Configure(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, false);
      Console.WriteLine("AgentService listens on port 8080. Press Enter to stop.");
      Console.ReadLine();
    }
  }
}
