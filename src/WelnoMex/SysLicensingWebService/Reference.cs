namespace WelnoMex.SysLicensingWebService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCodes", Namespace="http://schemas.datacontract.org/2004/07/SysLicensingWebService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum ErrorCodes : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SUCCESS = 1001,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ORDER_NOT_EXITS = 1002,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ORDER_NO_INVALID = 1003,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ORDER_CANCELLED = 1004,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ORDER_REFUNDED = 1005,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PROD_TITLE_NOT_MATCH = 1006,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PROD_ALREADY_ACTIVATED = 1007,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EMAIL_ADDR_NOT_EXISTS = 1008,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EMAIL_ADDR_INVALID = 1009,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACTIVATION_CODE_NOT_EXISTS = 1010,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACTIVATION_CODE_INVALID = 1011,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NO_OF_USERS_LIMIT_REACHED = 1012,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LICENSE_EXPIRED = 1013,
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderDetails", Namespace="http://schemas.datacontract.org/2004/07/SysLicensingWebService")]
    [System.SerializableAttribute()]
    public partial class OrderDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ActivationCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActivationCode {
            get {
                return this.ActivationCodeField;
            }
            set {
                this.ActivationCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailAddress {
            get {
                return this.EmailAddressField;
            }
            set {
                this.EmailAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderNumber {
            get {
                return this.OrderNumberField;
            }
            set {
                this.OrderNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductName {
            get {
                return this.ProductNameField;
            }
            set {
                this.ProductNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SysLicensingWebService.ISysLicensingWebService")]
    public interface ISysLicensingWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISysLicensingWebService/DoWork", ReplyAction="http://tempuri.org/ISysLicensingWebService/DoWorkResponse")]
        void DoWork();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISysLicensingWebService/Activate", ReplyAction="http://tempuri.org/ISysLicensingWebService/ActivateResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ActivateResult")]
        WelnoMex.SysLicensingWebService.ErrorCodes Activate(WelnoMex.SysLicensingWebService.OrderDetails p_OrderDetails);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISysLicensingWebService/init", ReplyAction="http://tempuri.org/ISysLicensingWebService/initResponse")]
        void init(WelnoMex.SysLicensingWebService.OrderDetails obj);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface ISysLicensingWebServiceChannel : WelnoMex.SysLicensingWebService.ISysLicensingWebService, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class SysLicensingWebServiceClient : System.ServiceModel.ClientBase<WelnoMex.SysLicensingWebService.ISysLicensingWebService>, WelnoMex.SysLicensingWebService.ISysLicensingWebService {
        
        public SysLicensingWebServiceClient() {
        }
        
        public void DoWork() {
            base.Channel.DoWork();
        }
        
        public WelnoMex.SysLicensingWebService.ErrorCodes Activate(WelnoMex.SysLicensingWebService.OrderDetails p_OrderDetails) {
            return base.Channel.Activate(p_OrderDetails);
        }
        
        public void init(WelnoMex.SysLicensingWebService.OrderDetails obj) {
            base.Channel.init(obj);
        }
    }
}
