namespace VelroVia.FaxOut.FaxingService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:velrovia:faxing", ConfigurationName="FaxingService.FaxingPortType")]
    public interface FaxingPortType {
        
        [System.ServiceModel.OperationContractAttribute()]
        string initFax(VelroVia.FaxOut.FaxingService.FaxDescriptorType FaxDescriptor);
        
        [System.ServiceModel.OperationContractAttribute()]
        int addDocument(string faxingToken, byte[] pageBytes, string extension);
        
        [System.ServiceModel.OperationContractAttribute()]
        string completeFax(string faxingToken);
        
        [System.ServiceModel.OperationContractAttribute()]
        string cancelFax(string faxingToken);
        
        [System.ServiceModel.OperationContractAttribute()]
        VelroVia.FaxOut.FaxingService.ValidateClientResponseType validateClient(string clientVersion, string clientDescription, string userName, byte[] password, string userDetails);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="urn:velrovia:faxing")]
    public partial class FaxDescriptorType {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool useCoverSheet { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string subject { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string coverMemo { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string senderCompany { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string toCompany { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dial { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string from { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string password { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string username { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool passwordHashed { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string date { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="urn:velrovia:faxing")]
    public partial class ValidateClientResponseType {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool clientCompatible { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool userAuthenticated { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool userCanSend { get; set; }
    }
}
