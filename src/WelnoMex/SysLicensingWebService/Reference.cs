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
}
