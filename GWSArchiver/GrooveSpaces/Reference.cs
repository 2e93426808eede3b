namespace GWSArchiver.GrooveSpaces {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GrooveSpacesBinding", Namespace="http://webservices.groove.net/wsdl/2.0/GrooveSpaces.wsdl")]
    public partial class GrooveSpaces : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private GrooveRequestHeader grooveRequestHeaderValueField;
        
        private GrooveResponseHeader grooveResponseHeaderValueField;
        
        /// <remarks/>
        public GrooveRequestHeader GrooveRequestHeaderValue {
            get {
                return this.grooveRequestHeaderValueField;
            }
            set {
                this.grooveRequestHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public GrooveResponseHeader GrooveResponseHeaderValue {
            get {
                return this.grooveResponseHeaderValueField;
            }
            set {
                this.grooveResponseHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("GrooveResponseHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("GrooveRequestHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.groove.net/Groove/2.0/Spaces/#Read", RequestNamespace="http://webservices.groove.net/Groove/2.0/Spaces/", ResponseNamespace="http://webservices.groove.net/Groove/2.0/Spaces/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Space[] Read(string SpaceType) {
            object[] results = this.Invoke("Read", new object[] {
                        SpaceType});
            return ((Space[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("GrooveResponseHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("GrooveRequestHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.groove.net/Groove/2.0/Spaces/#ExportAsArchive", RequestNamespace="http://webservices.groove.net/Groove/2.0/Spaces/", ResponseNamespace="http://webservices.groove.net/Groove/2.0/Spaces/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ExportAsArchive([System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")] string FileURI, bool IncludeMembers, bool IncludeData, string Passphrase, bool ReadOnly) {
            this.Invoke("ExportAsArchive", new object[] {
                        FileURI,
                        IncludeMembers,
                        IncludeData,
                        Passphrase,
                        ReadOnly});
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://webservices.groove.net/Groove/2.0/Core/", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.groove.net/Groove/2.0/Core/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GrooveResponseHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string grooveResponseKeyField;
        
        /// <remarks/>
        public string GrooveResponseKey {
            get {
                return this.grooveResponseKeyField;
            }
            set {
                this.grooveResponseKeyField = value;
            }
        }
    }
}
