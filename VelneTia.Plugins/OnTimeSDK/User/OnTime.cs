using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.User
{
    [GeneratedCode("System.Xml", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code"), Serializable, XmlType(Namespace="http://telrino.com/ontime/webservices/")]
    public class MainWindowSettings : GenericWindowSettings
    {
        private string[] toolbarHiddenButtonsField;
        private bool customersTreePagingEnabledField;
        private int treeViewWidthField;
        private bool isMainToolbarVisibleField;
        private DockStyle mainToolbarDockingField;
        private int miniDashboardHeightField;
        private int miniDashboardListHeightField;
        private bool attachmentsPreviewVisibleField;
        private int emailReadingPaneLocationField;
        private int emailReadingPaneHeightField;
        private int emailReadingPaneWidthField;
        private string emailReadingPaneSortStringField;
        private string relatedItemsSortStringField;
        private int defectsListViewHeightField;
        private int defectsDetailsGroupBoxHeightField;
        private int featuresListViewHeightField;
        private int featuresDetailsGroupBoxHeightField;
        private int tasksDetailsGroupBoxHeightField;
        private int incidentsListViewHeightField;
        private int incidentsDetailsGroupBoxHeightField;
        private int projectsDetailsGroupBoxHeightField;
        private string[] emailsToolbarHiddenButtonsField;
        private string[] emailsSortStringsField;
        private int emailsDetailsGroupBoxHeightField;
        private string[] workLogsSortStringsField;

        public string[] ToolbarHiddenButtons
        {
            get
            {
                return this.toolbarHiddenButtonsField;
            }
            set
            {
                this.toolbarHiddenButtonsField = value;
            }
        }

        public bool CustomersTreePagingEnabled
        {
            get
            {
                return this.customersTreePagingEnabledField;
            }
            set
            {
                this.customersTreePagingEnabledField = value;
            }
        }

        public int TreeViewWidth
        {
            get
            {
                return this.treeViewWidthField;
            }
            set
            {
                this.treeViewWidthField = value;
            }
        }

        public bool IsMainToolbarVisible
        {
            get
            {
                return this.isMainToolbarVisibleField;
            }
            set
            {
                this.isMainToolbarVisibleField = value;
            }
        }

        public DockStyle MainToolbarDocking
        {
            get
            {
                return this.mainToolbarDockingField;
            }
            set
            {
                this.mainToolbarDockingField = value;
            }
        }

        public int MiniDashboardHeight
        {
            get
            {
                return this.miniDashboardHeightField;
            }
            set
            {
                this.miniDashboardHeightField = value;
            }
        }

        public int MiniDashboardListHeight
        {
            get
            {
                return this.miniDashboardListHeightField;
            }
            set
            {
                this.miniDashboardListHeightField = value;
            }
        }

        public bool AttachmentsPreviewVisible
        {
            get
            {
                return this.attachmentsPreviewVisibleField;
            }
            set
            {
                this.attachmentsPreviewVisibleField = value;
            }
        }

        public int EmailReadingPaneLocation
        {
            get
            {
                return this.emailReadingPaneLocationField;
            }
            set
            {
                this.emailReadingPaneLocationField = value;
            }
        }

        public int EmailReadingPaneHeight
        {
            get
            {
                return this.emailReadingPaneHeightField;
            }
            set
            {
                this.emailReadingPaneHeightField = value;
            }
        }

        public int EmailReadingPaneWidth
        {
            get
            {
                return this.emailReadingPaneWidthField;
            }
            set
            {
                this.emailReadingPaneWidthField = value;
            }
        }

        public string EmailReadingPaneSortString
        {
            get
            {
                return this.emailReadingPaneSortStringField;
            }
            set
            {
                this.emailReadingPaneSortStringField = value;
            }
        }

        public string RelatedItemsSortString
        {
            get
            {
                return this.relatedItemsSortStringField;
            }
            set
            {
                this.relatedItemsSortStringField = value;
            }
        }

        public int DefectsListViewHeight
        {
            get
            {
                return this.defectsListViewHeightField;
            }
            set
            {
                this.defectsListViewHeightField = value;
            }
        }

        public int DefectsDetailsGroupBoxHeight
        {
            get
            {
                return this.defectsDetailsGroupBoxHeightField;
            }
            set
            {
                this.defectsDetailsGroupBoxHeightField = value;
            }
        }

        public int FeaturesListViewHeight
        {
            get
            {
                return this.featuresListViewHeightField;
            }
            set
            {
                this.featuresListViewHeightField = value;
            }
        }

        public int FeaturesDetailsGroupBoxHeight
        {
            get
            {
                return this.featuresDetailsGroupBoxHeightField;
            }
            set
            {
                this.featuresDetailsGroupBoxHeightField = value;
            }
        }

        public int TasksDetailsGroupBoxHeight
        {
            get
            {
                return this.tasksDetailsGroupBoxHeightField;
            }
            set
            {
                this.tasksDetailsGroupBoxHeightField = value;
            }
        }

        public int IncidentsListViewHeight
        {
            get
            {
                return this.incidentsListViewHeightField;
            }
            set
            {
                this.incidentsListViewHeightField = value;
            }
        }

        public int IncidentsDetailsGroupBoxHeight
        {
            get
            {
                return this.incidentsDetailsGroupBoxHeightField;
            }
            set
            {
                this.incidentsDetailsGroupBoxHeightField = value;
            }
        }

        public int ProjectsDetailsGroupBoxHeight
        {
            get
            {
                return this.projectsDetailsGroupBoxHeightField;
            }
            set
            {
                this.projectsDetailsGroupBoxHeightField = value;
            }
        }

        public string[] EmailsToolbarHiddenButtons
        {
            get
            {
                return this.emailsToolbarHiddenButtonsField;
            }
            set
            {
                this.emailsToolbarHiddenButtonsField = value;
            }
        }

        public string[] EmailsSortStrings
        {
            get
            {
                return this.emailsSortStringsField;
            }
            set
            {
                this.emailsSortStringsField = value;
            }
        }

        public int EmailsDetailsGroupBoxHeight
        {
            get
            {
                return this.emailsDetailsGroupBoxHeightField;
            }
            set
            {
                this.emailsDetailsGroupBoxHeightField = value;
            }
        }

        public string[] WorkLogsSortStrings
        {
            get
            {
                return this.workLogsSortStringsField;
            }
            set
            {
                this.workLogsSortStringsField = value;
            }
        }
    }

    [DebuggerStepThrough, DesignerCategory("code"), GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://telrino.com/ontime/webservices/")]
    public class WindowSettings
    {
        private MainWindowSettings mainWindowField;
        private GenericWindowSettings userManagementField;
        private GenericWindowSettings manageCustomersField;
        private DashboardWindowSettings dashboardWindowField;
        private GenericWindowSettings[] windowSizesField;
        private GenericListViewSettings[] listViewSettingsField;
        private string emailsGridSettingsField;
        private string workLogsGridSettingsField;
        private string auditTrailsGridSettingsField;
        private string relatedItemsGridSettingsField;
        private int manageCustomersSplitterPositionField;
        private string customersGridSettingsField;
        private string customerContactsGridSettingsField;
        private string customersSortStringField;
        private string customerContactsSortStringField;
        private bool incidentCustomerDetailsExpandedField;
        private int incidentCustomerDetailsSplitterDistanceField;

        public MainWindowSettings MainWindow
        {
            get
            {
                return this.mainWindowField;
            }
            set
            {
                this.mainWindowField = value;
            }
        }

        public GenericWindowSettings UserManagement
        {
            get
            {
                return this.userManagementField;
            }
            set
            {
                this.userManagementField = value;
            }
        }

        public GenericWindowSettings ManageCustomers
        {
            get
            {
                return this.manageCustomersField;
            }
            set
            {
                this.manageCustomersField = value;
            }
        }

        public DashboardWindowSettings DashboardWindow
        {
            get
            {
                return this.dashboardWindowField;
            }
            set
            {
                this.dashboardWindowField = value;
            }
        }

        [XmlElement("WindowSizes")]
        public GenericWindowSettings[] WindowSizes
        {
            get
            {
                return this.windowSizesField;
            }
            set
            {
                this.windowSizesField = value;
            }
        }

        [XmlElement("ListViewSettings")]
        public GenericListViewSettings[] ListViewSettings
        {
            get
            {
                return this.listViewSettingsField;
            }
            set
            {
                this.listViewSettingsField = value;
            }
        }

        public string EmailsGridSettings
        {
            get
            {
                return this.emailsGridSettingsField;
            }
            set
            {
                this.emailsGridSettingsField = value;
            }
        }

        public string WorkLogsGridSettings
        {
            get
            {
                return this.workLogsGridSettingsField;
            }
            set
            {
                this.workLogsGridSettingsField = value;
            }
        }

        public string AuditTrailsGridSettings
        {
            get
            {
                return this.auditTrailsGridSettingsField;
            }
            set
            {
                this.auditTrailsGridSettingsField = value;
            }
        }

        public string RelatedItemsGridSettings
        {
            get
            {
                return this.relatedItemsGridSettingsField;
            }
            set
            {
                this.relatedItemsGridSettingsField = value;
            }
        }

        public int ManageCustomersSplitterPosition
        {
            get
            {
                return this.manageCustomersSplitterPositionField;
            }
            set
            {
                this.manageCustomersSplitterPositionField = value;
            }
        }

        public string CustomersGridSettings
        {
            get
            {
                return this.customersGridSettingsField;
            }
            set
            {
                this.customersGridSettingsField = value;
            }
        }

        public string CustomerContactsGridSettings
        {
            get
            {
                return this.customerContactsGridSettingsField;
            }
            set
            {
                this.customerContactsGridSettingsField = value;
            }
        }

        public string CustomersSortString
        {
            get
            {
                return this.customersSortStringField;
            }
            set
            {
                this.customersSortStringField = value;
            }
        }

        public string CustomerContactsSortString
        {
            get
            {
                return this.customerContactsSortStringField;
            }
            set
            {
                this.customerContactsSortStringField = value;
            }
        }

        public bool IncidentCustomerDetailsExpanded
        {
            get
            {
                return this.incidentCustomerDetailsExpandedField;
            }
            set
            {
                this.incidentCustomerDetailsExpandedField = value;
            }
        }

        public int IncidentCustomerDetailsSplitterDistance
        {
            get
            {
                return this.incidentCustomerDetailsSplitterDistanceField;
            }
            set
            {
                this.incidentCustomerDetailsSplitterDistanceField = value;
            }
        }
    }

    [DebuggerStepThrough, DesignerCategory("code"), GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://telrino.com/ontime/webservices/")]
    public class AppearanceSettings
    {
        private string projectTreeFontField;
        private string defectListFontField;
        private string featureListFontField;
        private string taskListFontField;
        private string incidentListFontField;

        public string ProjectTreeFont
        {
            get
            {
                return this.projectTreeFontField;
            }
            set
            {
                this.projectTreeFontField = value;
            }
        }

        public string DefectListFont
        {
            get
            {
                return this.defectListFontField;
            }
            set
            {
                this.defectListFontField = value;
            }
        }

        public string FeatureListFont
        {
            get
            {
                return this.featureListFontField;
            }
            set
            {
                this.featureListFontField = value;
            }
        }

        public string TaskListFont
        {
            get
            {
                return this.taskListFontField;
            }
            set
            {
                this.taskListFontField = value;
            }
        }

        public string IncidentListFont
        {
            get
            {
                return this.incidentListFontField;
            }
            set
            {
                this.incidentListFontField = value;
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetUserNamesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetUserNamesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public DataSet Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (DataSet) this.results[0];
            }
        }
    }

    [DesignerCategory("code"), GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough]
    public class GetAllUsersCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetAllUsersCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public DataSet Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (DataSet) this.results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetByUserIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetByUserIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public User Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (User) this.results[0];
            }
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.Web.Services", "2.0.50727.1433"), DesignerCategory("code")]
    public class AddUserCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal AddUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public int Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (int) this.results[0];
            }
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.Web.Services", "2.0.50727.1433"), DesignerCategory("code")]
    public class HashPasswordCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal HashPasswordCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[0];
            }
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.Web.Services", "2.0.50727.1433"), DesignerCategory("code")]
    public class GetUserSecurityRolesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetUserSecurityRolesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public int[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (int[]) this.results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DesignerCategory("code"), DebuggerStepThrough]
    public class GetSecurityRolesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetSecurityRolesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public DataSet Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (DataSet) this.results[0];
            }
        }
    }
}
