namespace Novell.Collaboration.Vibe.Service {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ws.remoting.teaming.kablink.org/v1")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(FileVersion))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TrashBrief))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Workflow))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WorkflowResponse))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Attachment))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(PrincipalBrief))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(DayAndPosition))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Field))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TemplateBrief))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SubscriptionStyle))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(FolderEntry))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BinderVersionStamp))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Subscription))]
    public partial class DefinableEntity : object, System.ComponentModel.INotifyPropertyChanged {
        
        private AttachmentsField attachmentsFieldField;
        
        private AverageRating averageRatingField;
        
        private Timestamp creationField;
        
        private CustomStringArrayField[] customStringArrayFieldsField;
        
        private CustomStringField[] customStringFieldsField;
        
        private string definitionIdField;
        
        private Description descriptionField;
        
        private System.Nullable<long> idField;
        
        private Timestamp modificationField;
        
        private System.Nullable<long> parentBinderIdField;
        
        private string permaLinkField;
        
        private string titleField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public AttachmentsField attachmentsField {
            get {
                return this.attachmentsFieldField;
            }
            set {
                this.attachmentsFieldField = value;
                this.RaisePropertyChanged("attachmentsField");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public AverageRating averageRating {
            get {
                return this.averageRatingField;
            }
            set {
                this.averageRatingField = value;
                this.RaisePropertyChanged("averageRating");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public Timestamp creation {
            get {
                return this.creationField;
            }
            set {
                this.creationField = value;
                this.RaisePropertyChanged("creation");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public CustomStringArrayField[] customStringArrayFields {
            get {
                return this.customStringArrayFieldsField;
            }
            set {
                this.customStringArrayFieldsField = value;
                this.RaisePropertyChanged("customStringArrayFields");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public CustomStringField[] customStringFields {
            get {
                return this.customStringFieldsField;
            }
            set {
                this.customStringFieldsField = value;
                this.RaisePropertyChanged("customStringFields");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string definitionId {
            get {
                return this.definitionIdField;
            }
            set {
                this.definitionIdField = value;
                this.RaisePropertyChanged("definitionId");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public Description description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<long> id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public Timestamp modification {
            get {
                return this.modificationField;
            }
            set {
                this.modificationField = value;
                this.RaisePropertyChanged("modification");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<long> parentBinderId {
            get {
                return this.parentBinderIdField;
            }
            set {
                this.parentBinderIdField = value;
                this.RaisePropertyChanged("parentBinderId");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string permaLink {
            get {
                return this.permaLinkField;
            }
            set {
                this.permaLinkField = value;
                this.RaisePropertyChanged("permaLink");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
                this.RaisePropertyChanged("title");
            }
        }
        
        [field: System.NonSerializedAttribute()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
