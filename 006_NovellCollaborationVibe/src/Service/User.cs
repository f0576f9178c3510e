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
    public class User : Principal {
        
        private System.Nullable<long> diskQuotaField;
        
        private System.Nullable<long> diskSpaceUsedField;
        
        private System.Nullable<long> fileSizeLimitField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string localeCountryField;
        
        private string localeLanguageField;
        
        private System.Nullable<long> maxGroupsFileSizeLimitField;
        
        private System.Nullable<long> maxGroupsQuotaField;
        
        private string middleNameField;
        
        private System.Nullable<long> miniBlogIdField;
        
        private string organizationField;
        
        private string phoneField;
        
        private string skypeIdField;
        
        private string timeZoneField;
        
        private string twitterIdField;
        
        private System.Nullable<long> workspaceIdField;
        
        private string zonNameField;
        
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
        public System.Nullable<long> diskSpaceUsed {
            get {
                return this.diskSpaceUsedField;
            }
            set {
                this.diskSpaceUsedField = value;
                this.RaisePropertyChanged("diskSpaceUsed");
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
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string firstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
                this.RaisePropertyChanged("firstName");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string lastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
                this.RaisePropertyChanged("lastName");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string localeCountry {
            get {
                return this.localeCountryField;
            }
            set {
                this.localeCountryField = value;
                this.RaisePropertyChanged("localeCountry");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string localeLanguage {
            get {
                return this.localeLanguageField;
            }
            set {
                this.localeLanguageField = value;
                this.RaisePropertyChanged("localeLanguage");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<long> maxGroupsFileSizeLimit {
            get {
                return this.maxGroupsFileSizeLimitField;
            }
            set {
                this.maxGroupsFileSizeLimitField = value;
                this.RaisePropertyChanged("maxGroupsFileSizeLimit");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<long> maxGroupsQuota {
            get {
                return this.maxGroupsQuotaField;
            }
            set {
                this.maxGroupsQuotaField = value;
                this.RaisePropertyChanged("maxGroupsQuota");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string middleName {
            get {
                return this.middleNameField;
            }
            set {
                this.middleNameField = value;
                this.RaisePropertyChanged("middleName");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<long> miniBlogId {
            get {
                return this.miniBlogIdField;
            }
            set {
                this.miniBlogIdField = value;
                this.RaisePropertyChanged("miniBlogId");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string organization {
            get {
                return this.organizationField;
            }
            set {
                this.organizationField = value;
                this.RaisePropertyChanged("organization");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
                this.RaisePropertyChanged("phone");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string skypeId {
            get {
                return this.skypeIdField;
            }
            set {
                this.skypeIdField = value;
                this.RaisePropertyChanged("skypeId");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string timeZone {
            get {
                return this.timeZoneField;
            }
            set {
                this.timeZoneField = value;
                this.RaisePropertyChanged("timeZone");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string twitterId {
            get {
                return this.twitterIdField;
            }
            set {
                this.twitterIdField = value;
                this.RaisePropertyChanged("twitterId");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<long> workspaceId {
            get {
                return this.workspaceIdField;
            }
            set {
                this.workspaceIdField = value;
                this.RaisePropertyChanged("workspaceId");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string zonName {
            get {
                return this.zonNameField;
            }
            set {
                this.zonNameField = value;
                this.RaisePropertyChanged("zonName");
            }
        }
    }
}

#pragma warning restore 1591
