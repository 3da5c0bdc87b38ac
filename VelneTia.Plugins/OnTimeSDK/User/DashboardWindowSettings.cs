using System;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.User
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://axosoft.com/ontime/webservices/")]
    public class DashboardWindowSettings : GenericWindowSettings {
        
        private int usersPanelWidthField;
        
        private int usersGraphsPanelHeightField;
        
        private int usersItemGraphPanelWidthField;
        
        private int projectSummaryPanelHeightField;
        
        private int projectSummaryFeaturesPanelWidthField;
        
        private int projectSummaryFeaturesListPanelHeightField;
        
        private int projectSummaryFeaturesItemGraphPanelWidthField;
        
        private int projectSummaryDefectsListPanelHeightField;
        
        private int projectSummaryDefectsItemGraphPanelWidthField;
        
        private int trendsDefectsPanelHeightField;
        
        private int trendsDefectsFoundPanelWidthField;
        
        private int trendsFeaturesCreatedPanelWidthField;
        
        public int UsersPanelWidth {
            get {
                return this.usersPanelWidthField;
            }
            set {
                this.usersPanelWidthField = value;
            }
        }
        
        public int UsersGraphsPanelHeight {
            get {
                return this.usersGraphsPanelHeightField;
            }
            set {
                this.usersGraphsPanelHeightField = value;
            }
        }
        
        public int UsersItemGraphPanelWidth {
            get {
                return this.usersItemGraphPanelWidthField;
            }
            set {
                this.usersItemGraphPanelWidthField = value;
            }
        }
        
        public int ProjectSummaryPanelHeight {
            get {
                return this.projectSummaryPanelHeightField;
            }
            set {
                this.projectSummaryPanelHeightField = value;
            }
        }
        
        public int ProjectSummaryFeaturesPanelWidth {
            get {
                return this.projectSummaryFeaturesPanelWidthField;
            }
            set {
                this.projectSummaryFeaturesPanelWidthField = value;
            }
        }
        
        public int ProjectSummaryFeaturesListPanelHeight {
            get {
                return this.projectSummaryFeaturesListPanelHeightField;
            }
            set {
                this.projectSummaryFeaturesListPanelHeightField = value;
            }
        }
        
        public int ProjectSummaryFeaturesItemGraphPanelWidth {
            get {
                return this.projectSummaryFeaturesItemGraphPanelWidthField;
            }
            set {
                this.projectSummaryFeaturesItemGraphPanelWidthField = value;
            }
        }
        
        public int ProjectSummaryDefectsListPanelHeight {
            get {
                return this.projectSummaryDefectsListPanelHeightField;
            }
            set {
                this.projectSummaryDefectsListPanelHeightField = value;
            }
        }
        
        public int ProjectSummaryDefectsItemGraphPanelWidth {
            get {
                return this.projectSummaryDefectsItemGraphPanelWidthField;
            }
            set {
                this.projectSummaryDefectsItemGraphPanelWidthField = value;
            }
        }
        
        public int TrendsDefectsPanelHeight {
            get {
                return this.trendsDefectsPanelHeightField;
            }
            set {
                this.trendsDefectsPanelHeightField = value;
            }
        }
        
        public int TrendsDefectsFoundPanelWidth {
            get {
                return this.trendsDefectsFoundPanelWidthField;
            }
            set {
                this.trendsDefectsFoundPanelWidthField = value;
            }
        }
        
        public int TrendsFeaturesCreatedPanelWidth {
            get {
                return this.trendsFeaturesCreatedPanelWidthField;
            }
            set {
                this.trendsFeaturesCreatedPanelWidthField = value;
            }
        }
    }
}
