using System;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.User
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://axosoft.com/ontime/webservices/")]
    public class UserDashboardFilter {
        
        private bool useOnTimeFiltersField;
        
        private int assignedToIdField;
        
        private int projectIdField;
        
        private int[] itemTypeField;
        
        private int[] statusField;
        
        private int[] priorityField;
        
        private DateRangeFilter startDateField;
        
        private DateRangeFilter dueDateField;
        
        private DateRangeFilter completionDateField;
        
        public bool UseOnTimeFilters {
            get {
                return this.useOnTimeFiltersField;
            }
            set {
                this.useOnTimeFiltersField = value;
            }
        }
        
        public int AssignedToId {
            get {
                return this.assignedToIdField;
            }
            set {
                this.assignedToIdField = value;
            }
        }
        
        public int ProjectId {
            get {
                return this.projectIdField;
            }
            set {
                this.projectIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemType")]
        public int[] ItemType {
            get {
                return this.itemTypeField;
            }
            set {
                this.itemTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Status")]
        public int[] Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Priority")]
        public int[] Priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        public DateRangeFilter StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        public DateRangeFilter DueDate {
            get {
                return this.dueDateField;
            }
            set {
                this.dueDateField = value;
            }
        }
        
        public DateRangeFilter CompletionDate {
            get {
                return this.completionDateField;
            }
            set {
                this.completionDateField = value;
            }
        }
    }
}
