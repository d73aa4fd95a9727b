namespace Converter.ExcelApp.AanleverServiceTest {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://logius.nl/digipoort/wus/2.0/aanleverservice/1.2/", ConfigurationName="AanleverServiceTest.AanleverService_V1_2", ProtectionLevel=System.Net.Security.ProtectionLevel.Sign)]
    public interface AanleverService_V1_2 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://logius.nl/digipoort/wus/2.0/aanleverservice/1.2/AanleverService_V1_2/aanleverenRequest", ReplyAction="http://logius.nl/digipoort/wus/2.0/aanleverservice/1.2/AanleverService/aanleverenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(foutType), Action="http://logius.nl/digipoort/wus/2.0/aanleverservice/1.2/AanleverService/aanleveren/Fault/", Name="aanleverFault", Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        aanleverenResponse aanleveren(aanleverenRequest request);
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class aanleverenRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/", Order=0)]
        public aanleverRequest aanleverRequest;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class aanleverenResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/", Order=0)]
        public aanleverResponse aanleverResponse;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
    public partial class aanleverRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string berichtsoort { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string aanleverkenmerk { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string eerderAanleverkenmerk { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public identiteitType identiteitBelanghebbende { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string rolBelanghebbende { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public berichtInhoudType berichtInhoud { get; set; }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute("bijlage", IsNullable=false)]
        public berichtInhoudType[] berichtBijlagen { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string autorisatieAdres { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
    public partial class identiteitType {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string nummer { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string type { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
    public partial class berichtInhoudType {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string mimeType { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string bestandsnaam { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=2)]
        public byte[] inhoud { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
    public partial class aanleverResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string kenmerk { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string aanleverkenmerk { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime tijdstempelAangeleverd { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://logius.nl/digipoort/koppelvlakservices/1.2/")]
    public partial class foutType {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string foutcode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string foutbeschrijving { get; set; }
    }
}
