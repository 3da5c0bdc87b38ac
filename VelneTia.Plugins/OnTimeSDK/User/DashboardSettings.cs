using System;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.User
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://axosoft.com/ontime/webservices/")]
    public class DashboardSettings {
        
        private int[] userListDefectStatusIdsField;
        
        private int[] userListFeatureStatusIdsField;
        
        private bool userListIncludeCompletedTasksField;
        
        private bool userItemChartIncludeDefectsField;
        
        private bool userItemChartIncludeFeaturesField;
        
        private bool userItemChartIncludeTasksField;
        
        private bool userTimeChartIncludeDefectsField;
        
        private bool userTimeChartIncludeFeaturesField;
        
        private TrendChartTimeUnitTypes trendChartTimeUnitTypeField;
        
        private int trendChartTimeUnitsField;
        
        private int refreshIntervalField;
        
        private bool show3DChartsField;
        
        private bool showUserChartLabelsField;
        
        private bool showStatusChartLabelsField;
        
        [System.Xml.Serialization.XmlElementAttribute("UserListDefectStatusIds")]
        public int[] UserListDefectStatusIds {
            get {
                return this.userListDefectStatusIdsField;
            }
            set {
                this.userListDefectStatusIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("UserListFeatureStatusIds")]
        public int[] UserListFeatureStatusIds {
            get {
                return this.userListFeatureStatusIdsField;
            }
            set {
                this.userListFeatureStatusIdsField = value;
            }
        }
        
        public bool UserListIncludeCompletedTasks {
            get {
                return this.userListIncludeCompletedTasksField;
            }
            set {
                this.userListIncludeCompletedTasksField = value;
            }
        }
        
        public bool UserItemChartIncludeDefects {
            get {
                return this.userItemChartIncludeDefectsField;
            }
            set {
                this.userItemChartIncludeDefectsField = value;
            }
        }
        
        public bool UserItemChartIncludeFeatures {
            get {
                return this.userItemChartIncludeFeaturesField;
            }
            set {
                this.userItemChartIncludeFeaturesField = value;
            }
        }
        
        public bool UserItemChartIncludeTasks {
            get {
                return this.userItemChartIncludeTasksField;
            }
            set {
                this.userItemChartIncludeTasksField = value;
            }
        }
        
        public bool UserTimeChartIncludeDefects {
            get {
                return this.userTimeChartIncludeDefectsField;
            }
            set {
                this.userTimeChartIncludeDefectsField = value;
            }
        }
        
        public bool UserTimeChartIncludeFeatures {
            get {
                return this.userTimeChartIncludeFeaturesField;
            }
            set {
                this.userTimeChartIncludeFeaturesField = value;
            }
        }
        
        public TrendChartTimeUnitTypes TrendChartTimeUnitType {
            get {
                return this.trendChartTimeUnitTypeField;
            }
            set {
                this.trendChartTimeUnitTypeField = value;
            }
        }
        
        public int TrendChartTimeUnits {
            get {
                return this.trendChartTimeUnitsField;
            }
            set {
                this.trendChartTimeUnitsField = value;
            }
        }
        
        public int RefreshInterval {
            get {
                return this.refreshIntervalField;
            }
            set {
                this.refreshIntervalField = value;
            }
        }
        
        public bool Show3DCharts {
            get {
                return this.show3DChartsField;
            }
            set {
                this.show3DChartsField = value;
            }
        }
        
        public bool ShowUserChartLabels {
            get {
                return this.showUserChartLabelsField;
            }
            set {
                this.showUserChartLabelsField = value;
            }
        }
        
        public bool ShowStatusChartLabels {
            get {
                return this.showStatusChartLabelsField;
            }
            set {
                this.showStatusChartLabelsField = value;
            }
        }
    }
}
