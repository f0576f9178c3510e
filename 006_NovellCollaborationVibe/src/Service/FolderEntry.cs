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
    public class FolderEntry : Entry {
        
        private int docLevelField;
        
        private string docNumberField;
        
        private string hrefField;
        
        private System.Nullable<bool> preDeletedField;
        
        private System.Nullable<long> preDeletedByField;
        
        private System.Nullable<long> preDeletedWhenField;
        
        private System.Nullable<long> reservedByField;
        
        private Workflow[] workflowsField;
        
        public int docLevel {
            get {
                return this.docLevelField;
            }
            set {
                this.docLevelField = value;
                this.RaisePropertyChanged("docLevel");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string docNumber {
            get {
                return this.docNumberField;
            }
            set {
                this.docNumberField = value;
                this.RaisePropertyChanged("docNumber");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string href {
            get {
                return this.hrefField;
            }
            set {
                this.hrefField = value;
                this.RaisePropertyChanged("href");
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
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<long> reservedBy {
            get {
                return this.reservedByField;
            }
            set {
                this.reservedByField = value;
                this.RaisePropertyChanged("reservedBy");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public Workflow[] workflows {
            get {
                return this.workflowsField;
            }
            set {
                this.workflowsField = value;
                this.RaisePropertyChanged("workflows");
            }
        }
    }
}

#pragma warning restore 1591
