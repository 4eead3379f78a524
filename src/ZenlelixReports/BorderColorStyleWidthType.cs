namespace ReportGenerator.ZenlelixReports {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class BorderColorStyleWidthType {
        
        private object[] itemsField;
        
        private BorderColorStyleWidthTypeChoice[] itemsElementNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Default", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Bottom", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Left", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Right", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Top", typeof(string))]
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
        public BorderColorStyleWidthTypeChoice[] ItemsElementName {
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
    public enum BorderColorStyleWidthTypeChoice {
        
        /// <remarks/>
        Default,
        
        /// <remarks/>
        Bottom,
        
        /// <remarks/>
        Left,
        
        /// <remarks/>
        Right,
        
        /// <remarks/>
        Top,
    }
}
