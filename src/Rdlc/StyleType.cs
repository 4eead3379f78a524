namespace ReportGenerator.Rdlc {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    public class StyleType {
        
        private object[] itemsField;
        
        private StyleTypeChoice[] itemsElementNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BackgroundColor", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("BorderStyle", typeof(BorderColorStyleWidthType))]
        [System.Xml.Serialization.XmlElementAttribute("Color", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("FontFamily", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("FontSize", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("FontStyle", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("FontWeight", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("PaddingLeft", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("PaddingRight", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("TextAlign", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("VerticalAlign", typeof(string))]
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
        public StyleTypeChoice[] ItemsElementName {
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
    public enum StyleTypeChoice {
        
        /// <remarks/>
        BackgroundColor,
        
        /// <remarks/>
        BackgroundGradientEndColor,
        
        /// <remarks/>
        BackgroundGradientType,
        
        /// <remarks/>
        BorderColor,
        
        /// <remarks/>
        BorderStyle,
        
        /// <remarks/>
        BorderWidth,
        
        /// <remarks/>
        Calendar,
        
        /// <remarks/>
        Color,
        
        /// <remarks/>
        Direction,
        
        /// <remarks/>
        FontFamily,
        
        /// <remarks/>
        FontSize,
        
        /// <remarks/>
        FontStyle,
        
        /// <remarks/>
        FontWeight,
        
        /// <remarks/>
        Format,
        
        /// <remarks/>
        Language,
        
        /// <remarks/>
        LineHeight,
        
        /// <remarks/>
        NumeralLanguage,
        
        /// <remarks/>
        NumeralVariant,
        
        /// <remarks/>
        PaddingBottom,
        
        /// <remarks/>
        PaddingLeft,
        
        /// <remarks/>
        PaddingRight,
        
        /// <remarks/>
        PaddingTop,
        
        /// <remarks/>
        TextAlign,
        
        /// <remarks/>
        TextDecoration,
        
        /// <remarks/>
        UnicodeBiDi,
        
        /// <remarks/>
        VerticalAlign,
        
        /// <remarks/>
        WritingMode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
    }
}
