using System;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.User
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://axosoft.com/ontime/webservices/")]
    public class AddInSettings {
        
        private bool manageProjectsVisibleField;
        
        private int manageProjectsWidthField;
        
        private string searchStringField;
        
        private string searchFieldField;
        
        private string[] sortStringsField;
        
        private int selectedDefectsFilterIdField;
        
        private int selectedFeaturesFilterIdField;
        
        private int selectedTasksFilterIdField;
        
        private bool scmLinksVisibleField;
        
        private int scmDockStyleField;
        
        private int scmLinksWidthField;
        
        private int scmLinksHeightField;
        
        private string itemGridSettingsField;
        
        private string toolbarLayoutField;
        
        private bool attachmentsPreviewVisibleField;
        
        public bool ManageProjectsVisible {
            get {
                return this.manageProjectsVisibleField;
            }
            set {
                this.manageProjectsVisibleField = value;
            }
        }
        
        public int ManageProjectsWidth {
            get {
                return this.manageProjectsWidthField;
            }
            set {
                this.manageProjectsWidthField = value;
            }
        }
        
        public string SearchString {
            get {
                return this.searchStringField;
            }
            set {
                this.searchStringField = value;
            }
        }
        
        public string SearchField {
            get {
                return this.searchFieldField;
            }
            set {
                this.searchFieldField = value;
            }
        }
        
        public string[] SortStrings {
            get {
                return this.sortStringsField;
            }
            set {
                this.sortStringsField = value;
            }
        }
        
        public int SelectedDefectsFilterId {
            get {
                return this.selectedDefectsFilterIdField;
            }
            set {
                this.selectedDefectsFilterIdField = value;
            }
        }
        
        public int SelectedFeaturesFilterId {
            get {
                return this.selectedFeaturesFilterIdField;
            }
            set {
                this.selectedFeaturesFilterIdField = value;
            }
        }
        
        public int SelectedTasksFilterId {
            get {
                return this.selectedTasksFilterIdField;
            }
            set {
                this.selectedTasksFilterIdField = value;
            }
        }
        
        public bool ScmLinksVisible {
            get {
                return this.scmLinksVisibleField;
            }
            set {
                this.scmLinksVisibleField = value;
            }
        }
        
        public int ScmDockStyle {
            get {
                return this.scmDockStyleField;
            }
            set {
                this.scmDockStyleField = value;
            }
        }
        
        public int ScmLinksWidth {
            get {
                return this.scmLinksWidthField;
            }
            set {
                this.scmLinksWidthField = value;
            }
        }
        
        public int ScmLinksHeight {
            get {
                return this.scmLinksHeightField;
            }
            set {
                this.scmLinksHeightField = value;
            }
        }
        
        public string ItemGridSettings {
            get {
                return this.itemGridSettingsField;
            }
            set {
                this.itemGridSettingsField = value;
            }
        }
        
        public string ToolbarLayout {
            get {
                return this.toolbarLayoutField;
            }
            set {
                this.toolbarLayoutField = value;
            }
        }
        
        public bool AttachmentsPreviewVisible {
            get {
                return this.attachmentsPreviewVisibleField;
            }
            set {
                this.attachmentsPreviewVisibleField = value;
            }
        }
    }
}
