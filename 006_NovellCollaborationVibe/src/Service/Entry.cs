namespace Novell.Collaboration.Vibe.Service {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ws.remoting.teaming.kablink.org/v1")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(FolderEntry))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Principal))]
    public abstract partial class Entry : DefinableEntity {
        
    }
}
