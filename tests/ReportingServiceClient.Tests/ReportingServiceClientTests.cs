/*
 * xUnit tests that call the service through ReportingServiceClient while ServiceFixture hosts it
 * in process. IClassFixture has xUnit create the fixture once before this class's tests and
 * dispose it after them, so every test finds the host open and the folder filled. Clients built
 * without arguments take their endpoint from the test App.config, which must therefore point at
 * ConfigAddress.
 */
namespace MinoTia.RS.Tests
{
    using System;
    using System.IO;
    using System.ServiceModel;
    using MinoTia.RS.DataContracts;
    using MinoTia.RS.Proxy.RSClient;
    using MinoTia.RS.Stubs;
    using Xunit;

    // Hosts the stand-in service on loopback at the test App.config's address and at a second one,
    // over a reports folder made for the tests.
    public class ServiceFixture : IDisposable {
        
        public const string ConfigAddress = "http://localhost:8734/ReportingService";
        
        public const string OtherAddress = "http://localhost:8734/Other";
        
        /// <summary>
        /// Each fixture gets its own random folder under the temp path; Dispose deletes it with
        /// everything in it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        
        private readonly ServiceHost _host;
        
        public ServiceFixture() {
            Directory.CreateDirectory(Path.Combine(Folder, "Sales", "Europe"));
            File.WriteAllText(Path.Combine(Folder, "Sales", "Monthly.rdl"), "");
            File.WriteAllText(Path.Combine(Folder, "Sales", "Europe", "France.rdl"), "");
            File.WriteAllText(Path.Combine(Folder, "Sales", "notes.txt"), "");
            var credentials = new UPD { User = "reader", Password = "secret", Domain = "CORP" };
            var service = new ReportingService(new Uri("http://reports.test/ReportServer"), credentials, Folder);
            // One host listens on both addresses, so a test can reach it through the config or
            // through an explicit address.
            _host = ReportingService.Open(service, ConfigAddress, OtherAddress);
            }
        
        public void Dispose() {
            _host.Close();
            Directory.Delete(Folder, true);
            }
        }

    public class ReportingServiceClientTests : IClassFixture<ServiceFixture> {
        
        [Fact]
        public void GetsTheReportServersUrl() {
            using (var client = new ReportingServiceClient()) {
                Assert.Equal(new Uri("http://reports.test/ReportServer"), client.GetReportingServerURL());
                }
            }
        
        [Fact]
        public void GetsTheCredentials() {
            using (var client = new ReportingServiceClient()) {
                UPD credentials = client.GetReportingServerCredentials();
                Assert.Equal(new[] { "reader", "secret", "CORP" }, new[] { credentials.User, credentials.Password, credentials.Domain });
                }
            }
        
        [Fact]
        public void GetsTheReportsTreeAtEveryDepth() {
            using (var client = new ReportingServiceClient()) {
                // Asking for "Sales" gives the path /Sales; the subfolder becomes /Sales/Europe,
                // and reports drop their .rdl extension, so France.rdl becomes
                // /Sales/Europe/France.
                ReportsTree sales = client.GetReports("Sales");
                Assert.Equal("/Sales", sales.Path);
                Assert.Equal(new[] { "/Sales/Monthly" }, sales.Reports);
                ReportsTree europe = Assert.Single(sales.Folders);
                Assert.Equal(new[] { "Europe", "/Sales/Europe" }, new[] { europe.Name, europe.Path });
                Assert.Equal(new[] { "/Sales/Europe/France" }, europe.Reports);
                Assert.Empty(europe.Folders);
                // The empty string lists the reports root, and its only subfolder is Sales.
                Assert.Equal("/Sales", Assert.Single(client.GetReports("").Folders).Path);
                }
            }
        
        [Fact]
        public void AFolderThatIsNotThereReachesTheCallerAsAFault() {
            using (var client = new ReportingServiceClient()) {
                // The fault message quotes the folder name exactly as it was requested.
                FaultException fault = Assert.ThrowsAny<FaultException>(() => client.GetReports("Missing"));
                Assert.Contains("Missing", fault.Message);
                }
            }
        
        [Fact]
        public void ContextInfoNamesTheAddressCalled() {
            // GetContextInfo returns the To header of the incoming message, so it should show
            // OtherAddress rather than the configured address.
            using (var client = new ReportingServiceClient(new BasicHttpBinding(), new EndpointAddress(ServiceFixture.OtherAddress))) {
                Assert.Contains(ServiceFixture.OtherAddress, client.GetContextInfo());
                }
            }
        
        /// <summary>
        /// Each way of building the proxy is paired with the address it should reach. The test
        /// calls the same client again after Close and again after Abort, and expects each call to
        /// reach that same address.
        /// </summary>
        [Theory]
        [InlineData("default", ServiceFixture.ConfigAddress)]
        [InlineData("name", ServiceFixture.ConfigAddress)]
        [InlineData("name and address string", ServiceFixture.OtherAddress)]
        [InlineData("name and EndpointAddress", ServiceFixture.OtherAddress)]
        [InlineData("binding and address", ServiceFixture.OtherAddress)]
        public void ACallAfterCloseOrAbortRecreatesTheProxyTheWayItWasMade(string way, string address) {
            using (ReportingServiceClient client = Create(way)) {
                Assert.Contains(address, client.GetContextInfo());
                client.Close();
                Assert.Contains(address, client.GetContextInfo());
                client.Abort();
                Assert.Contains(address, client.GetContextInfo());
                }
            }
        
        private static ReportingServiceClient Create(string way) {
            switch (way) {
                case "default": return new ReportingServiceClient();
                // "Reporting" is the endpoint configuration name. The test expects the configured
                // address when only the name is given, and the explicit address when one is also
                // given.
                case "name": return new ReportingServiceClient("Reporting");
                case "name and address string": return new ReportingServiceClient("Reporting", ServiceFixture.OtherAddress);
                case "name and EndpointAddress": return new ReportingServiceClient("Reporting", new EndpointAddress(ServiceFixture.OtherAddress));
                default: return new ReportingServiceClient(new BasicHttpBinding(), new EndpointAddress(ServiceFixture.OtherAddress));
                }
            }
        
        [Fact]
        public void WithNothingListeningACallEndsInACommunicationException() {
            // The fixture listens only on port 8734. With no listener on 8735, the call should
            // fail as a communication error rather than a service fault.
            using (var client = new ReportingServiceClient(new BasicHttpBinding(), new EndpointAddress("http://localhost:8735/ReportingService"))) {
                Assert.ThrowsAny<CommunicationException>(() => client.GetContextInfo());
                }
            }
        }
    }
