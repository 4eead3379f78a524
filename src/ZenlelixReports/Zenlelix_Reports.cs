namespace ReportGenerator.ZenlelixReports {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=false)]
    public class Zenlelix_Reports {
        
        private object[] itemsField;
        
        private ZenlelixReportsChoice[] itemsElementNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BottomMargin", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Export", typeof(ExportType))]
        [System.Xml.Serialization.XmlElementAttribute("LeftMargin", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("PageHeight", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("PageWidth", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Report", typeof(ReportType))]
        [System.Xml.Serialization.XmlElementAttribute("RightMargin", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("TopMargin", typeof(string))]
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
        public ZenlelixReportsChoice[] ItemsElementName {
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
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public enum ZenlelixReportsChoice {
        
        /// <remarks/>
        BottomMargin,
        
        /// <remarks/>
        Export,
        
        /// <remarks/>
        LeftMargin,
        
        /// <remarks/>
        PageHeight,
        
        /// <remarks/>
        PageWidth,
        
        /// <remarks/>
        Report,
        
        /// <remarks/>
        RightMargin,
        
        /// <remarks/>
        TopMargin,
    }
}
