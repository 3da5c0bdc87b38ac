using System;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.User
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://axosoft.com/ontime/webservices/")]
    public class SCMUserSettings {
        
        private int defectCommentFieldIdField;
        
        private int featureCommentFieldIdField;
        
        private int taskCommentFieldIdField;
        
        public int DefectCommentFieldId {
            get {
                return this.defectCommentFieldIdField;
            }
            set {
                this.defectCommentFieldIdField = value;
            }
        }
        
        public int FeatureCommentFieldId {
            get {
                return this.featureCommentFieldIdField;
            }
            set {
                this.featureCommentFieldIdField = value;
            }
        }
        
        public int TaskCommentFieldId {
            get {
                return this.taskCommentFieldIdField;
            }
            set {
                this.taskCommentFieldIdField = value;
            }
        }
    }
}
