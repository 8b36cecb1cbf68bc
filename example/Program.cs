/*
 * Prints what the reporting service reports through the proxy: the server URL, the credentials as
 * Domain\User, the reports tree under the folder named by the first argument (the root when there
 * is none), then the context info. A fault from the service writes its message to stderr and exits
 * with 1, otherwise 0.
 */
namespace MinoTia.RS.Example
{
    using System;
    using System.ServiceModel;
    using MinoTia.RS.DataContracts;
    using MinoTia.RS.Proxy.RSClient;

    static class Program {
        
        static int Main(string[] args) {
            using (var client = new ReportingServiceClient()) {
                try {
                    Console.WriteLine("Report server: {0}", client.GetReportingServerURL());
                    UPD credentials = client.GetReportingServerCredentials();
                    Console.WriteLine("Credentials: {0}\\{1}", credentials.Domain, credentials.User);
                    Print(client.GetReports(args.Length > 0 ? args[0] : ""), "");
                    Console.WriteLine(client.GetContextInfo());
                    return 0;
                    }
                catch (FaultException e) {
                    Console.Error.WriteLine(e.Message);
                    return 1;
                    }
                }
            }
        
        /// <summary>
        /// Depth first: the folder's path with trailing slashes trimmed and one slash added, so the
        /// root "/" prints as "/"; then its reports two spaces in; then each subfolder two spaces
        /// deeper.
        /// </summary>
        static void Print(ReportsTree tree, string indent) {
            Console.WriteLine("{0}{1}/", indent, tree.Path.TrimEnd('/'));
            foreach (string report in tree.Reports) {
                Console.WriteLine("{0}  {1}", indent, report);
                }
            foreach (ReportsTree folder in tree.Folders) {
                Print(folder, indent + "  ");
                }
            }
        }
    }
