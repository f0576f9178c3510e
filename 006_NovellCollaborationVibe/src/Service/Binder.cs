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
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ReleaseInfo))]
    public class Binder : DefinableEntity {
        
        private System.Nullable<bool> libraryField;
        
        private System.Nullable<bool> mirroredField;
        
        private string pathField;
        
        private System.Nullable<bool> preDeletedField;
        
        private System.Nullable<long> preDeletedByField;
        
        private System.Nullable<long> preDeletedWhenField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<bool> library {
            get {
                return this.libraryField;
            }
            set {
                this.libraryField = value;
                this.RaisePropertyChanged("library");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<bool> mirrored {
            get {
                return this.mirroredField;
            }
            set {
                this.mirroredField = value;
                this.RaisePropertyChanged("mirrored");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
                this.RaisePropertyChanged("path");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<bool> preDeleted {
            get {
                return this.preDeletedField;
            }
            set {
                this.preDeletedField = value;
                this.RaisePropertyChanged("preDeleted");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<long> preDeletedBy {
            get {
                return this.preDeletedByField;
            }
            set {
                this.preDeletedByField = value;
                this.RaisePropertyChanged("preDeletedBy");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<long> preDeletedWhen {
            get {
                return this.preDeletedWhenField;
            }
            set {
                this.preDeletedWhenField = value;
                this.RaisePropertyChanged("preDeletedWhen");
            }
        }
    }
}

#pragma warning restore 1591
