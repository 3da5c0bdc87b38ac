using System;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.User
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://axosoft.com/ontime/webservices/")]
    public class WebSettings {
        
        private bool treeViewsVisibleField;
        
        private bool miniDashboardLegendVisibleField;
        
        private bool detailsTabsVisibleField;
        
        private int contentWidthField;
        
        private int leftSideWidthField;
        
        private bool leftSideVisibleField;
        
        private int treeViewHeightField;
        
        private int detailsHeightField;
        
        private int wikiPageHeightField;
        
        private int pageSizeField;
        
        private int currentGridWidthField;
        
        private bool workflowToolbarMenuVisibleField;
        
        private string userStyleSheetField;
        
        private bool openLinksInNewWindowField;
        
        private bool attachmentsPreviewVisibleField;
        
        private string relatedItemsGridSettingsField;
        
        private int usersGridPageSizeField;
        
        private string usersGridSettingsField;
        
        private int customersGridPageSizeField;
        
        private string customersGridSettingsField;
        
        private string customersSortStringField;
        
        private int customerContactsGridPageSizeField;
        
        private string customerContactsGridSettingsField;
        
        private string customerContactsSortStringField;
        
        private int defectsPageNumberField;
        
        private int featuresPageNumberField;
        
        private int tasksPageNumberField;
        
        private int incidentsPageNumberField;
        
        private int emailsPageNumberField;
        
        private string emailsGridSettingsField;
        
        private string[] emailsSortStringsField;
        
        private int workLogsPageNumberField;
        
        private string workLogsGridSettingsField;
        
        private string[] workLogsSortStringsField;
        
        private int auditTrailsPageNumberField;
        
        private string auditTrailsGridSettingsField;
        
        private int filtersGridPageSizeField;
        
        private int fieldTemplatesGridPageSizeField;
        
        public bool TreeViewsVisible {
            get {
                return this.treeViewsVisibleField;
            }
            set {
                this.treeViewsVisibleField = value;
            }
        }
        
        public bool MiniDashboardLegendVisible {
            get {
                return this.miniDashboardLegendVisibleField;
            }
            set {
                this.miniDashboardLegendVisibleField = value;
            }
        }
        
        public bool DetailsTabsVisible {
            get {
                return this.detailsTabsVisibleField;
            }
            set {
                this.detailsTabsVisibleField = value;
            }
        }
        
        public int ContentWidth {
            get {
                return this.contentWidthField;
            }
            set {
                this.contentWidthField = value;
            }
        }
        
        public int LeftSideWidth {
            get {
                return this.leftSideWidthField;
            }
            set {
                this.leftSideWidthField = value;
            }
        }
        
        public bool LeftSideVisible {
            get {
                return this.leftSideVisibleField;
            }
            set {
                this.leftSideVisibleField = value;
            }
        }
        
        public int TreeViewHeight {
            get {
                return this.treeViewHeightField;
            }
            set {
                this.treeViewHeightField = value;
            }
        }
        
        public int DetailsHeight {
            get {
                return this.detailsHeightField;
            }
            set {
                this.detailsHeightField = value;
            }
        }
        
        public int WikiPageHeight {
            get {
                return this.wikiPageHeightField;
            }
            set {
                this.wikiPageHeightField = value;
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
        
        public int CurrentGridWidth {
            get {
                return this.currentGridWidthField;
            }
            set {
                this.currentGridWidthField = value;
            }
        }
        
        public bool WorkflowToolbarMenuVisible {
            get {
                return this.workflowToolbarMenuVisibleField;
            }
            set {
                this.workflowToolbarMenuVisibleField = value;
            }
        }
        
        public string UserStyleSheet {
            get {
                return this.userStyleSheetField;
            }
            set {
                this.userStyleSheetField = value;
            }
        }
        
        public bool OpenLinksInNewWindow {
            get {
                return this.openLinksInNewWindowField;
            }
            set {
                this.openLinksInNewWindowField = value;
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
        
        public string RelatedItemsGridSettings {
            get {
                return this.relatedItemsGridSettingsField;
            }
            set {
                this.relatedItemsGridSettingsField = value;
            }
        }
        
        public int UsersGridPageSize {
            get {
                return this.usersGridPageSizeField;
            }
            set {
                this.usersGridPageSizeField = value;
            }
        }
        
        public string UsersGridSettings {
            get {
                return this.usersGridSettingsField;
            }
            set {
                this.usersGridSettingsField = value;
            }
        }
        
        public int CustomersGridPageSize {
            get {
                return this.customersGridPageSizeField;
            }
            set {
                this.customersGridPageSizeField = value;
            }
        }
        
        public string CustomersGridSettings {
            get {
                return this.customersGridSettingsField;
            }
            set {
                this.customersGridSettingsField = value;
            }
        }
        
        public string CustomersSortString {
            get {
                return this.customersSortStringField;
            }
            set {
                this.customersSortStringField = value;
            }
        }
        
        public int CustomerContactsGridPageSize {
            get {
                return this.customerContactsGridPageSizeField;
            }
            set {
                this.customerContactsGridPageSizeField = value;
            }
        }
        
        public string CustomerContactsGridSettings {
            get {
                return this.customerContactsGridSettingsField;
            }
            set {
                this.customerContactsGridSettingsField = value;
            }
        }
        
        public string CustomerContactsSortString {
            get {
                return this.customerContactsSortStringField;
            }
            set {
                this.customerContactsSortStringField = value;
            }
        }
        
        public int DefectsPageNumber {
            get {
                return this.defectsPageNumberField;
            }
            set {
                this.defectsPageNumberField = value;
            }
        }
        
        public int FeaturesPageNumber {
            get {
                return this.featuresPageNumberField;
            }
            set {
                this.featuresPageNumberField = value;
            }
        }
        
        public int TasksPageNumber {
            get {
                return this.tasksPageNumberField;
            }
            set {
                this.tasksPageNumberField = value;
            }
        }
        
        public int IncidentsPageNumber {
            get {
                return this.incidentsPageNumberField;
            }
            set {
                this.incidentsPageNumberField = value;
            }
        }
        
        public int EmailsPageNumber {
            get {
                return this.emailsPageNumberField;
            }
            set {
                this.emailsPageNumberField = value;
            }
        }
        
        public string EmailsGridSettings {
            get {
                return this.emailsGridSettingsField;
            }
            set {
                this.emailsGridSettingsField = value;
            }
        }
        
        public string[] EmailsSortStrings {
            get {
                return this.emailsSortStringsField;
            }
            set {
                this.emailsSortStringsField = value;
            }
        }
        
        public int WorkLogsPageNumber {
            get {
                return this.workLogsPageNumberField;
            }
            set {
                this.workLogsPageNumberField = value;
            }
        }
        
        public string WorkLogsGridSettings {
            get {
                return this.workLogsGridSettingsField;
            }
            set {
                this.workLogsGridSettingsField = value;
            }
        }
        
        public string[] WorkLogsSortStrings {
            get {
                return this.workLogsSortStringsField;
            }
            set {
                this.workLogsSortStringsField = value;
            }
        }
        
        public int AuditTrailsPageNumber {
            get {
                return this.auditTrailsPageNumberField;
            }
            set {
                this.auditTrailsPageNumberField = value;
            }
        }
        
        public string AuditTrailsGridSettings {
            get {
                return this.auditTrailsGridSettingsField;
            }
            set {
                this.auditTrailsGridSettingsField = value;
            }
        }
        
        public int FiltersGridPageSize {
            get {
                return this.filtersGridPageSizeField;
            }
            set {
                this.filtersGridPageSizeField = value;
            }
        }
        
        public int FieldTemplatesGridPageSize {
            get {
                return this.fieldTemplatesGridPageSizeField;
            }
            set {
                this.fieldTemplatesGridPageSizeField = value;
            }
        }
    }
}
