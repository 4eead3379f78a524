namespace ReportGenerator.Rdlc {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IncludeInSchema=false)]
    public enum ConnectionPropertiesTypeChoice {
        
        /// <remarks/>
        ConnectString,
        
        /// <remarks/>
        DataProvider,
        
        /// <remarks/>
        IntegratedSecurity,
        
        /// <remarks/>
        Prompt,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
    }
}
