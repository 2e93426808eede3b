using System;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Diagnostics;

namespace GWSArchiver.GrooveSpaces {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.groove.net/Groove/2.0/Spaces/")]
    public class Version {
        
        private int majorField;
        
        private int minorField;
        
        private int customField;
        
        private int sequenceField;
        
        public int Major {
            get {
                return this.majorField;
            }
            set {
                this.majorField = value;
            }
        }
        
        public int Minor {
            get {
                return this.minorField;
            }
            set {
                this.minorField = value;
            }
        }
        
        public int Custom {
            get {
                return this.customField;
            }
            set {
                this.customField = value;
            }
        }
        
        public int Sequence {
            get {
                return this.sequenceField;
            }
            set {
                this.sequenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.groove.net/Groove/2.0/Spaces/")]
    public class Space {
        
        private string uRIField;
        
        private string nameField;
        
        private string descriptionField;
        
        private System.DateTime createdField;
        
        private System.DateTime modifiedField;
        
        private bool localField;
        
        private string identityURLField;
        
        private string toolsField;
        
        private string membersField;
        
        private long unreadField;
        
        private string typeField;
        
        private string localURIField;
        
        private Version versionField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string URI {
            get {
                return this.uRIField;
            }
            set {
                this.uRIField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public System.DateTime Created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
        
        public System.DateTime Modified {
            get {
                return this.modifiedField;
            }
            set {
                this.modifiedField = value;
            }
        }
        
        public bool Local {
            get {
                return this.localField;
            }
            set {
                this.localField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string IdentityURL {
            get {
                return this.identityURLField;
            }
            set {
                this.identityURLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Tools {
            get {
                return this.toolsField;
            }
            set {
                this.toolsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Members {
            get {
                return this.membersField;
            }
            set {
                this.membersField = value;
            }
        }
        
        public long Unread {
            get {
                return this.unreadField;
            }
            set {
                this.unreadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string LocalURI {
            get {
                return this.localURIField;
            }
            set {
                this.localURIField = value;
            }
        }
        
        public Version Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.groove.net/Groove/2.0/Core/")]
    [System.Xml.Serialization.XmlRootAttribute("GrooveRequestHeader", Namespace="http://webservices.groove.net/Groove/2.0/Core/", IsNullable=false)]
    public class GrooveRequestHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string grooveTargetNameField;
        
        private string targetURLField;
        
        private int timeToLiveField;
        
        private string grooveIdentityURLField;
        
        private string grooveRequestKeyField;
        
        public string GrooveTargetName {
            get {
                return this.grooveTargetNameField;
            }
            set {
                this.grooveTargetNameField = value;
            }
        }
        
        public string TargetURL {
            get {
                return this.targetURLField;
            }
            set {
                this.targetURLField = value;
            }
        }
        
        public int TimeToLive {
            get {
                return this.timeToLiveField;
            }
            set {
                this.timeToLiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string GrooveIdentityURL {
            get {
                return this.grooveIdentityURLField;
            }
            set {
                this.grooveIdentityURLField = value;
            }
        }
        
        public string GrooveRequestKey {
            get {
                return this.grooveRequestKeyField;
            }
            set {
                this.grooveRequestKeyField = value;
            }
        }
    }
}
