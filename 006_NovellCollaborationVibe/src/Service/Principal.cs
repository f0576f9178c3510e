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
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Group))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(User))]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://model.ws.remoting.teaming.kablink.org/v1")]
    public abstract class Principal : Entry {
        
        private bool disabledField;
        
        private string emailAddressField;
        
        private string nameField;
        
        private bool reservedField;
        
        public bool disabled {
            get {
                return this.disabledField;
            }
            set {
                this.disabledField = value;
                this.RaisePropertyChanged("disabled");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string emailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
                this.RaisePropertyChanged("emailAddress");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }
        
        public bool reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
                this.RaisePropertyChanged("reserved");
            }
        }
    }
}

#pragma warning restore 1591
