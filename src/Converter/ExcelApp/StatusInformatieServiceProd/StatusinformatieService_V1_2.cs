namespace Converter.ExcelApp.StatusInformatieServiceProd {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/", ConfigurationName="StatusInformatieServiceProd.StatusinformatieService_V1_2", ProtectionLevel=System.Net.Security.ProtectionLevel.Sign)]
    public interface StatusinformatieService_V1_2 {
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieS" +
            "ervice_V1_2/getBerichtsoortenRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieServ" +
            "ice/getBerichtsoortenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(foutType), Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/Statusinformatie" +
            "Service/getBerichtsoorten/Fault/", Name="statusinformatieFault", Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Converter.ExcelApp.StatusInformatieServiceProd.getBerichtsoortenResponse1 getBerichtsoorten(Converter.ExcelApp.StatusInformatieServiceProd.getBerichtsoortenRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieS" +
            "ervice_V1_2/getBerichtsoortenRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieServ" +
            "ice/getBerichtsoortenResponse")]
        System.Threading.Tasks.Task<Converter.ExcelApp.StatusInformatieServiceProd.getBerichtsoortenResponse1> getBerichtsoortenAsync(Converter.ExcelApp.StatusInformatieServiceProd.getBerichtsoortenRequest1 request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieS" +
            "ervice_V1_2/getProcessenRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieServ" +
            "ice/getProcessenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(foutType), Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/Statusinformatie" +
            "Service/getProcessen/Fault/", Name="statusinformatieFault", Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Converter.ExcelApp.StatusInformatieServiceProd.getProcessenResponse1 getProcessen(Converter.ExcelApp.StatusInformatieServiceProd.getProcessenRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieS" +
            "ervice_V1_2/getProcessenRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieServ" +
            "ice/getProcessenResponse")]
        System.Threading.Tasks.Task<Converter.ExcelApp.StatusInformatieServiceProd.getProcessenResponse1> getProcessenAsync(Converter.ExcelApp.StatusInformatieServiceProd.getProcessenRequest1 request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieS" +
            "ervice_V1_2/getStatussenProcesRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieServ" +
            "ice/getStatussenProcesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(foutType), Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/Statusinformatie" +
            "Service/getStatussenProces/Fault/", Name="statusinformatieFault", Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Converter.ExcelApp.StatusInformatieServiceProd.getStatussenProcesResponse1 getStatussenProces(Converter.ExcelApp.StatusInformatieServiceProd.getStatussenProcesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieS" +
            "ervice_V1_2/getStatussenProcesRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieServ" +
            "ice/getStatussenProcesResponse")]
        System.Threading.Tasks.Task<Converter.ExcelApp.StatusInformatieServiceProd.getStatussenProcesResponse1> getStatussenProcesAsync(Converter.ExcelApp.StatusInformatieServiceProd.getStatussenProcesRequest1 request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieS" +
            "ervice_V1_2/getNieuweStatussenProcesRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/Statusinform" +
            "atieService/getNieuweStatussenProcesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(foutType), Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieS" +
            "ervice/getNieuweStatussenProces/Fault/", Name="statusinformatieFault", Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Converter.ExcelApp.StatusInformatieServiceProd.getNieuweStatussenProcesResponse1 getNieuweStatussenProces(Converter.ExcelApp.StatusInformatieServiceProd.getNieuweStatussenProcesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieS" +
            "ervice_V1_2/getNieuweStatussenProcesRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/Statusinform" +
            "atieService/getNieuweStatussenProcesResponse")]
        System.Threading.Tasks.Task<Converter.ExcelApp.StatusInformatieServiceProd.getNieuweStatussenProcesResponse1> getNieuweStatussenProcesAsync(Converter.ExcelApp.StatusInformatieServiceProd.getNieuweStatussenProcesRequest1 request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieS" +
            "ervice_V1_2/getNieuweStatussenRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieServ" +
            "ice/getNieuweStatussenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(foutType), Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/Statusinformatie" +
            "Service/getNieuweStatussen/Fault/", Name="statusinformatieFault", Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Converter.ExcelApp.StatusInformatieServiceProd.getNieuweStatussenResponse1 getNieuweStatussen(Converter.ExcelApp.StatusInformatieServiceProd.getNieuweStatussenRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieS" +
            "ervice_V1_2/getNieuweStatussenRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/statusinformatieservice/1.2/StatusinformatieServ" +
            "ice/getNieuweStatussenResponse")]
        System.Threading.Tasks.Task<Converter.ExcelApp.StatusInformatieServiceProd.getNieuweStatussenResponse1> getNieuweStatussenAsync(Converter.ExcelApp.StatusInformatieServiceProd.getNieuweStatussenRequest1 request);
    }
}

#pragma warning restore 1591
