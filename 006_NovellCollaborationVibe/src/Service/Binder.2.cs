namespace Novell.Collaboration.Vibe.Service {
    using System;
    
    
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ReleaseInfo))]
    public partial class Binder {
    }
}
