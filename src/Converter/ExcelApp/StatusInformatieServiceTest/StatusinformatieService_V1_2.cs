namespace Converter.ExcelApp.StatusInformatieServiceTest {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/", ConfigurationName="StatusInformatieServiceTest.StatusinformatieService_V1_2", ProtectionLevel=System.Net.Security.ProtectionLevel.Sign)]
    public interface StatusinformatieService_V1_2 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService_V1_2/getBerichtsoortenRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getBerichtsoortenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(foutType), Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getBerichtsoorten/Fault/", Name="statusinformatieFault", Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getBerichtsoortenResponse1 getBerichtsoorten(getBerichtsoortenRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService_V1_2/getBerichtsoortenRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getBerichtsoortenResponse")]
        System.Threading.Tasks.Task<getBerichtsoortenResponse1> getBerichtsoortenAsync(getBerichtsoortenRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService_V1_2/getProcessenRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getProcessenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(foutType), Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getProcessen/Fault/", Name="statusinformatieFault", Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getProcessenResponse1 getProcessen(getProcessenRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService_V1_2/getProcessenRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getProcessenResponse")]
        System.Threading.Tasks.Task<getProcessenResponse1> getProcessenAsync(getProcessenRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService_V1_2/getStatussenProcesRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getStatussenProcesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(foutType), Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getStatussenProces/Fault/", Name="statusinformatieFault", Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getStatussenProcesResponse1 getStatussenProces(getStatussenProcesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService_V1_2/getStatussenProcesRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getStatussenProcesResponse")]
        System.Threading.Tasks.Task<getStatussenProcesResponse1> getStatussenProcesAsync(getStatussenProcesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService_V1_2/getNieuweStatussenProcesRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getNieuweStatussenProcesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(foutType), Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getNieuweStatussenProces/Fault/", Name="statusinformatieFault", Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getNieuweStatussenProcesResponse1 getNieuweStatussenProces(getNieuweStatussenProcesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService_V1_2/getNieuweStatussenProcesRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getNieuweStatussenProcesResponse")]
        System.Threading.Tasks.Task<getNieuweStatussenProcesResponse1> getNieuweStatussenProcesAsync(getNieuweStatussenProcesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService_V1_2/getNieuweStatussenRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getNieuweStatussenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(foutType), Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getNieuweStatussen/Fault/", Name="statusinformatieFault", Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getNieuweStatussenResponse1 getNieuweStatussen(getNieuweStatussenRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService_V1_2/getNieuweStatussenRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieService/getNieuweStatussenResponse")]
        System.Threading.Tasks.Task<getNieuweStatussenResponse1> getNieuweStatussenAsync(getNieuweStatussenRequest1 request);
    }
}
