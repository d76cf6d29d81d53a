namespace Flex.PriroNex.Mobile.PriroNexServices {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.ro/services")]
    public enum OpenOrderPrintStyle {
        
        /// <remarks/>
        Grouped,
    }
}
