namespace Novell.Collaboration.Vibe.Service {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ws.remoting.teaming.kablink.org/v1")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserCollection))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TeamCollection))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TrashCollection))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(FolderCollection))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(DefinitionCollection))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TeamMemberCollection))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(FolderEntryCollection))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GroupCollection))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(PrincipalCollection))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TemplateCollection))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(AbstractPageableCollection))]
    public partial class PageableResponse : SoapMethodResponse {
    }
}
