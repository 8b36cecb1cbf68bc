/*
 * WCF service contract with four operations: the report server URL, its credentials, a context
 * string, and the reports tree under a folder given relative to the reports root.
 */
namespace MinoTia.RS.ServiceContracts
{
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IReportingService {
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Uri GetReportingServerURL();
        
        [System.ServiceModel.OperationContractAttribute()]
        MinoTia.RS.DataContracts.ReportsTree GetReports(string relativeFolder);
        
        [System.ServiceModel.OperationContractAttribute()]
        MinoTia.RS.DataContracts.UPD GetReportingServerCredentials();
        
        [System.ServiceModel.OperationContractAttribute()]
        string GetContextInfo();
        }
    }
