using System;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.User
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://axosoft.com/ontime/webservices/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserDashboardSettings))]
    public class AddEditWindowSettings : GenericWindowSettings {
        
        private int splitterDistanceField;
        
        private int fieldTemplateIdField;
        
        private ItemTypes itemTypeField;
        
        public int SplitterDistance {
            get {
                return this.splitterDistanceField;
            }
            set {
                this.splitterDistanceField = value;
            }
        }
        
        public int FieldTemplateId {
            get {
                return this.fieldTemplateIdField;
            }
            set {
                this.fieldTemplateIdField = value;
            }
        }
        
        public ItemTypes ItemType {
            get {
                return this.itemTypeField;
            }
            set {
                this.itemTypeField = value;
            }
        }
    }
}
