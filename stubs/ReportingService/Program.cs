// A stand-in for the reporting back end's service, which can't be had here: it hosts
// IReportingService on BasicHttpBinding and answers from its settings and a folder of .rdl files.
namespace MinoTia.RS.Stubs
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using MinoTia.RS.DataContracts;
    using MinoTia.RS.ServiceContracts;

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class ReportingService : IReportingService {
        
        private readonly Uri _reportServerUrl;
        
        private readonly UPD _credentials;
        
        private readonly string _reportsFolder;
        
        public ReportingService(Uri reportServerUrl, UPD credentials, string reportsFolder) {
            _reportServerUrl = reportServerUrl;
            _credentials = credentials;
            _reportsFolder = Path.GetFullPath(reportsFolder);
            }
        
        public Uri GetReportingServerURL() {
            return _reportServerUrl;
            }
        
        public UPD GetReportingServerCredentials() {
            return _credentials;
            }
        
        public string GetContextInfo() {
            return String.Format("Served by {0} as {1} at {2}", Environment.MachineName, Environment.UserName,
                OperationContext.Current.IncomingMessageHeaders.To);
            }
        
        public ReportsTree GetReports(string relativeFolder) {
            string path = "/" + (relativeFolder ?? "").Trim('/');
            string folder = Path.Combine(_reportsFolder, path.Substring(1));
            if (!Directory.Exists(folder)) {
                throw new FaultException(String.Format("Folder '{0}' not found", relativeFolder));
                }
            return Tree(folder, path);
            }
        
        private static ReportsTree Tree(string folder, string path) {
            string prefix = path.TrimEnd('/') + "/";
            return new ReportsTree {
                Name = Path.GetFileName(folder),
                Path = path,
                Folders = Directory.GetDirectories(folder).OrderBy(d => d)
                    .Select(d => Tree(d, prefix + Path.GetFileName(d))).ToArray(),
                Reports = Directory.GetFiles(folder, "*.rdl").OrderBy(f => f)
                    .Select(f => prefix + Path.GetFileNameWithoutExtension(f)).ToArray()
                };
            }
        
        public static ServiceHost Open(ReportingService service, params string[] addresses) {
            var host = new ServiceHost(service);
            foreach (string address in addresses) {
                host.AddServiceEndpoint(typeof(IReportingService), new BasicHttpBinding(), address);
                }
            host.Open();
            return host;
            }
        
        static void Main() {
            var settings = ConfigurationManager.AppSettings;
            var credentials = new UPD { User = settings["User"], Password = settings["Password"], Domain = settings["Domain"] };
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, settings["ReportsFolder"]);
            var service = new ReportingService(new Uri(settings["ReportServerURL"]), credentials, folder);
            using (ServiceHost host = Open(service, settings["Address"])) {
                Console.WriteLine("Reporting service stand-in at {0}; press Enter to stop.", settings["Address"]);
                if (Console.ReadLine() == null) {
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
                    }
                }
            }
        }
    }
