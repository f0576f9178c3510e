#pragma warning disable 1591

namespace Novell.Collaboration.Vibe.Service
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://model.ws.remoting.teaming.kablink.org/v1")]
    public class Group : Principal {
        
        private System.Nullable<long> diskQuotaField;
        
        private System.Nullable<long> fileSizeLimitField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<long> diskQuota {
            get {
                return this.diskQuotaField;
            }
            set {
                this.diskQuotaField = value;
                this.RaisePropertyChanged("diskQuota");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<long> fileSizeLimit {
            get {
                return this.fileSizeLimitField;
            }
            set {
                this.fileSizeLimitField = value;
                this.RaisePropertyChanged("fileSizeLimit");
            }
        }
    }
}

#pragma warning restore 1591
