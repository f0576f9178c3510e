namespace Novell.Collaboration.Vibe.Service {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/XMLSchema.xsd", IncludeInSchema=false)]
    public enum WeekDays {
        
        sunday,
        
        monday,
        
        tuesday,
        
        wednesday,
        
        thursday,
        
        friday,
        
        saturday,
    }
}
