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
    public partial class DefinableEntity : object {
    }
}
