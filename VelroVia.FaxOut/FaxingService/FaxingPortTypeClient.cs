namespace VelroVia.FaxOut.FaxingService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FaxingPortTypeClient : System.ServiceModel.ClientBase<VelroVia.FaxOut.FaxingService.FaxingPortType>, VelroVia.FaxOut.FaxingService.FaxingPortType {
        
        public FaxingPortTypeClient() {
        }
        
        public FaxingPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FaxingPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FaxingPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FaxingPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string initFax(VelroVia.FaxOut.FaxingService.FaxDescriptorType FaxDescriptor) {
            return base.Channel.initFax(FaxDescriptor);
        }
        
        public int addDocument(string faxingToken, byte[] pageBytes, string extension) {
            return base.Channel.addDocument(faxingToken, pageBytes, extension);
        }
        
        public string completeFax(string faxingToken) {
            return base.Channel.completeFax(faxingToken);
        }
        
        public string cancelFax(string faxingToken) {
            return base.Channel.cancelFax(faxingToken);
        }
        
        public VelroVia.FaxOut.FaxingService.ValidateClientResponseType validateClient(string clientVersion, string clientDescription, string userName, byte[] password, string userDetails) {
            return base.Channel.validateClient(clientVersion, clientDescription, userName, password, userDetails);
        }
    }
}
