using System;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.User
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://axosoft.com/ontime/webservices/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddEditWindowSettings))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DashboardWindowSettings))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserDashboardSettings))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MainWindowSettings))]
    public class GenericWindowSettings {
        
        private int sizeWidthField;
        
        private int sizeHeightField;
        
        private int locationXField;
        
        private int locationYField;
        
        private bool isMaximizedField;
        
        private string formNameField;
        
        public int SizeWidth {
            get {
                return this.sizeWidthField;
            }
            set {
                this.sizeWidthField = value;
            }
        }
        
        public int SizeHeight {
            get {
                return this.sizeHeightField;
            }
            set {
                this.sizeHeightField = value;
            }
        }
        
        public int LocationX {
            get {
                return this.locationXField;
            }
            set {
                this.locationXField = value;
            }
        }
        
        public int LocationY {
            get {
                return this.locationYField;
            }
            set {
                this.locationYField = value;
            }
        }
        
        public bool IsMaximized {
            get {
                return this.isMaximizedField;
            }
            set {
                this.isMaximizedField = value;
            }
        }
        
        public string FormName {
            get {
                return this.formNameField;
            }
            set {
                this.formNameField = value;
            }
        }
    }
}
