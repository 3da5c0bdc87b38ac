using System;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.User
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://axosoft.com/ontime/webservices/")]
    public class UserDashboardSettings : AddEditWindowSettings {
        
        private string gridSettingsField;
        
        private string sortStringField;
        
        private string groupExpressionField;
        
        private string groupFieldField;
        
        private UserDashboardFilter filterField;
        
        private int autoRefreshField;
        
        private bool summaryCollapsedField;
        
        private string summarySortStringField;
        
        private bool chartCountField;
        
        private bool showOnStartupField;
        
        private int pageSizeField;
        
        public string GridSettings {
            get {
                return this.gridSettingsField;
            }
            set {
                this.gridSettingsField = value;
            }
        }
        
        public string SortString {
            get {
                return this.sortStringField;
            }
            set {
                this.sortStringField = value;
            }
        }
        
        public string GroupExpression {
            get {
                return this.groupExpressionField;
            }
            set {
                this.groupExpressionField = value;
            }
        }
        
        public string GroupField {
            get {
                return this.groupFieldField;
            }
            set {
                this.groupFieldField = value;
            }
        }
        
        public UserDashboardFilter Filter {
            get {
                return this.filterField;
            }
            set {
                this.filterField = value;
            }
        }
        
        public int AutoRefresh {
            get {
                return this.autoRefreshField;
            }
            set {
                this.autoRefreshField = value;
            }
        }
        
        public bool SummaryCollapsed {
            get {
                return this.summaryCollapsedField;
            }
            set {
                this.summaryCollapsedField = value;
            }
        }
        
        public string SummarySortString {
            get {
                return this.summarySortStringField;
            }
            set {
                this.summarySortStringField = value;
            }
        }
        
        public bool ChartCount {
            get {
                return this.chartCountField;
            }
            set {
                this.chartCountField = value;
            }
        }
        
        public bool ShowOnStartup {
            get {
                return this.showOnStartupField;
            }
            set {
                this.showOnStartupField = value;
            }
        }
        
        public int PageSize {
            get {
                return this.pageSizeField;
            }
            set {
                this.pageSizeField = value;
            }
        }
    }
}
