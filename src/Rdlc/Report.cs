namespace ReportGenerator.Rdlc {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
    public class Report {
        
        private object[] itemsField;
        
        private ReportType[] itemsElementNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BottomMargin", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Body", typeof(BodyType))]
        [System.Xml.Serialization.XmlElementAttribute("DataSets", typeof(DataSetsType))]
        [System.Xml.Serialization.XmlElementAttribute("DataSources", typeof(DataSourcesType))]
        [System.Xml.Serialization.XmlElementAttribute("EmbeddedImages", typeof(EmbeddedImagesType))]
        [System.Xml.Serialization.XmlElementAttribute("LeftMargin", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("PageFooter", typeof(PageHeaderFooterType))]
        [System.Xml.Serialization.XmlElementAttribute("PageHeader", typeof(PageHeaderFooterType))]
        [System.Xml.Serialization.XmlElementAttribute("PageHeight", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("PageWidth", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("RightMargin", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("TopMargin", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Width", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ReportType[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IncludeInSchema=false)]
    public enum ReportType {
        
        /// <remarks/>
        BottomMargin,
        
        /// <remarks/>
        Body,
        
        /// <remarks/>
        DataSets,
        
        /// <remarks/>
        DataSources,
        
        /// <remarks/>
        EmbeddedImages,
        
        /// <remarks/>
        LeftMargin,
        
        /// <remarks/>
        PageFooter,
        
        /// <remarks/>
        PageHeader,
        
        /// <remarks/>
        PageHeight,
        
        /// <remarks/>
        PageWidth,
        
        /// <remarks/>
        RightMargin,
        
        /// <remarks/>
        TopMargin,
        
        /// <remarks/>
        Width,
    }
}
