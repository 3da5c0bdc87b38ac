using System;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.User
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://axosoft.com/ontime/webservices/")]
    public class GenericListViewSettings {
        
        private string listViewIdField;
        
        private GenericListViewColumnSettings[] columnSettingsField;
        
        public string ListViewId {
            get {
                return this.listViewIdField;
            }
            set {
                this.listViewIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ColumnSettings")]
        public GenericListViewColumnSettings[] ColumnSettings {
            get {
                return this.columnSettingsField;
            }
            set {
                this.columnSettingsField = value;
            }
        }
    }
}
