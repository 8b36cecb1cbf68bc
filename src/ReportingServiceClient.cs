namespace MinoTia.RS.Proxy.RSClient
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ReportingServiceClient : System.ServiceModel.ClientBase<MinoTia.RS.ServiceContracts.IReportingService>, MinoTia.RS.ServiceContracts.IReportingService, System.IDisposable {
        
    private ReportingServiceClient _instance; 
    
    private string _endpointConfigurationName;
    
    private string _remoteAddress;
    
    private System.ServiceModel.EndpointAddress _endpointAddress;
    
    private System.ServiceModel.Channels.Binding _binding;
    
        
        private bool CheckProxyInstance() {
            try {
                // Ensure we have an instance of this proxy
                // -----------------------------------------
                if (_instance == null) {
                    return false;
                    }
                // Ensure the channel is in a useable state
                // ----------------------------------------
                if (_instance.State == System.ServiceModel.CommunicationState.Faulted) {
                    return false;
                    }
                if (_instance.State == System.ServiceModel.CommunicationState.Closed) {
                    return false;
                    }
                if (_instance.State == System.ServiceModel.CommunicationState.Closing) {
                    return false;
                    }
                return true;
                }
            catch {
                return false;
                }
            }
        
        private void InitProxyInstance() {
            // Close this proxy instance if necessary
            // --------------------------------------
            try {
                if (_instance != null) {
                    // Properly close ClientBase<>
                    // ---------------------------
                    if (_instance.State != System.ServiceModel.CommunicationState.Faulted) {
                        _instance.Close();
                        }
                    // Abort if the channel is faulted
                    // -------------------------------
                    else {
                        _instance.Abort();	
                        }
                    }
                }
            catch {}
                
            // Re-open this proxy instance
            // ---------------------------
            if (_binding != null) {
                _instance = new ReportingServiceClient(_binding, _endpointAddress);
                return;
                }
            if (_endpointAddress != null) {
                _instance = new ReportingServiceClient(_endpointConfigurationName, _endpointAddress);
                return;
                }
            if (_remoteAddress != null) {
                _instance = new ReportingServiceClient(_endpointConfigurationName, _remoteAddress);
                return;
                }
            if (_endpointConfigurationName != null) {
                _instance = new ReportingServiceClient(_endpointConfigurationName);
                return;
                }
            _instance = new ReportingServiceClient();
            }
        
        private bool CheckThrownException(System.Exception e) {
            // Reset the proxy on this SecurityException:
            // ------------------------------------------
            if (e is System.ServiceModel.Security.MessageSecurityException) {
                return true;
                }
            // Rethrow fault exceptions:
            // -------------------------
            if (e is System.ServiceModel.FaultException) {
                return false;
                }
            // Reset the proxy on any other communication exceptions:
            // ------------------------------------------------------
            if (e is System.ServiceModel.CommunicationException) {
                return true;
                }
            // Reset the proxy on other timeout exceptions:
            // --------------------------------------------
            if (e is System.TimeoutException) {
                return true;
                }
            // Rethrow all others
            // ------------------
            return false;
            }
        
        void System.IDisposable.Dispose() {
            Close();
            }
        
        public new void Close() {
            try {
                // Close this predecessor proxy instance, if any
                // ---------------------------------------------
                if (_instance != null) {
                    ((System.ServiceModel.ClientBase<MinoTia.RS.ServiceContracts.IReportingService>)_instance).Close();
                    }
                // Close this proxy
                // ----------------
                if (_instance != this) {
                    base.Close();
                    }
                }
            catch {}
            }
        
        public new void Abort() {
            try {
                // Abort this predecessor proxy instance, if any
                // ---------------------------------------------
                if (_instance != null) {
                    ((System.ServiceModel.ClientBase<MinoTia.RS.ServiceContracts.IReportingService>)_instance).Abort();
                    }
                // Abort this proxy
                // ----------------
                if (_instance != this) {
                    base.Abort();
                    }
                }
            catch {}
            }
        
        /// <remarks/>
        public ReportingServiceClient() {
            }
        
        /// <remarks/>
        public ReportingServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
            _endpointConfigurationName = endpointConfigurationName;
            }
        
        /// <remarks/>
        public ReportingServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
            _endpointConfigurationName = endpointConfigurationName;
            _remoteAddress = remoteAddress;
            }
        
        /// <remarks/>
        public ReportingServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
            _endpointConfigurationName = endpointConfigurationName;
            _endpointAddress = remoteAddress;
            }
        
        /// <remarks/>
        public ReportingServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
            _binding = binding;
            _endpointAddress = remoteAddress;
            }
        
        public System.Uri GetReportingServerURL() {
            // Check if this is a faulted re-used instance, and create new if necessary
            // ------------------------------------------------------------------------
            if (CheckProxyInstance()==false) {
                InitProxyInstance();
                }
            // Try to invoke this service
            // --------------------------
            try {
                return _instance.Channel.GetReportingServerURL();
                }
            catch (System.Exception e) {
                if (CheckThrownException(e)==false) {
                    throw;
                    }
                else {
                    // This proxy instance is corrupt, recreate
                    // ----------------------------------------
                    InitProxyInstance();
                    // Retry
                    // -----
                    return _instance.Channel.GetReportingServerURL();
                    }
                }
            }
        
        public MinoTia.RS.DataContracts.ReportsTree GetReports(string relativeFolder) {
            // Check if this is a faulted re-used instance, and create new if necessary
            // ------------------------------------------------------------------------
            if (CheckProxyInstance()==false) {
                InitProxyInstance();
                }
            // Try to invoke this service
            // --------------------------
            try {
                return _instance.Channel.GetReports(relativeFolder);
                }
            catch (System.Exception e) {
                if (CheckThrownException(e)==false) {
                    throw;
                    }
                else {
                    // This proxy instance is corrupt, recreate
                    // ----------------------------------------
                    InitProxyInstance();
                    // Retry
                    // -----
                    return _instance.Channel.GetReports(relativeFolder);
                    }
                }
            }
        
        public MinoTia.RS.DataContracts.UPD GetReportingServerCredentials() {
            // Check if this is a faulted re-used instance, and create new if necessary
            // ------------------------------------------------------------------------
            if (CheckProxyInstance()==false) {
                InitProxyInstance();
                }
            // Try to invoke this service
            // --------------------------
            try {
                return _instance.Channel.GetReportingServerCredentials();
                }
            catch (System.Exception e) {
                if (CheckThrownException(e)==false) {
                    throw;
                    }
                else {
                    // This proxy instance is corrupt, recreate
                    // ----------------------------------------
                    InitProxyInstance();
                    // Retry
                    // -----
                    return _instance.Channel.GetReportingServerCredentials();
                    }
                }
            }
        
        public string GetContextInfo() {
            // Check if this is a faulted re-used instance, and create new if necessary
            // ------------------------------------------------------------------------
            if (CheckProxyInstance()==false) {
                InitProxyInstance();
                }
            // Try to invoke this service
            // --------------------------
            try {
                return _instance.Channel.GetContextInfo();
                }
            catch (System.Exception e) {
                if (CheckThrownException(e)==false) {
                    throw;
                    }
                else {
                    // This proxy instance is corrupt, recreate
                    // ----------------------------------------
                    InitProxyInstance();
                    // Retry
                    // -----
                    return _instance.Channel.GetContextInfo();
                    }
                }
            }
        }
    }
