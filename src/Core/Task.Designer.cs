namespace Core
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [EdmEntityTypeAttribute(NamespaceName="DevelopmentDBModel", Name="Task")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Task : EntityObject
    {
        public static Task CreateTask(int taskID, int projectID, bool isCompleted)
        {
            Task task = new Task();
            task.TaskID = taskID;
            task.ProjectID = projectID;
            task.IsCompleted = isCompleted;
            return task;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int TaskID
        {
            get
            {
                return _TaskID;
            }
            set
            {
                if (_TaskID != value)
                {
                    ReportPropertyChanging("TaskID");
                    _TaskID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TaskID");
                }
            }
        }
        private int _TaskID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ProjectID
        {
            get
            {
                return _ProjectID;
            }
            set
            {
                OnProjectIDChanging(value);
                ReportPropertyChanging("ProjectID");
                _ProjectID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ProjectID");
                OnProjectIDChanged();
            }
        }
        private int _ProjectID;
        partial void OnProjectIDChanging(int value);
        partial void OnProjectIDChanged();
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private string _Name;
        partial void OnNameChanging(string value);
        partial void OnNameChanged();
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> ParentTaskID
        {
            get
            {
                return _ParentTaskID;
            }
            set
            {
                OnParentTaskIDChanging(value);
                ReportPropertyChanging("ParentTaskID");
                _ParentTaskID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ParentTaskID");
                OnParentTaskIDChanged();
            }
        }
        private Nullable<int> _ParentTaskID;
        partial void OnParentTaskIDChanging(Nullable<int> value);
        partial void OnParentTaskIDChanged();
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsCompleted
        {
            get
            {
                return _IsCompleted;
            }
            set
            {
                OnIsCompletedChanging(value);
                ReportPropertyChanging("IsCompleted");
                _IsCompleted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsCompleted");
                OnIsCompletedChanged();
            }
        }
        private bool _IsCompleted;
        partial void OnIsCompletedChanging(bool value);
        partial void OnIsCompletedChanged();
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DevelopmentDBModel", "FK_Checkings_Tasks_TaskID", "Checkins")]
        public EntityCollection<Checkin> Checkins
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Checkin>("DevelopmentDBModel.FK_Checkings_Tasks_TaskID", "Checkins");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Checkin>("DevelopmentDBModel.FK_Checkings_Tasks_TaskID", "Checkins", value);
                }
            }
        }
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DevelopmentDBModel", "FK_Tasks_Projects_ProjectID", "Projects")]
        public Project Project
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Project>("DevelopmentDBModel.FK_Tasks_Projects_ProjectID", "Projects").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Project>("DevelopmentDBModel.FK_Tasks_Projects_ProjectID", "Projects").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Project> ProjectReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Project>("DevelopmentDBModel.FK_Tasks_Projects_ProjectID", "Projects");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Project>("DevelopmentDBModel.FK_Tasks_Projects_ProjectID", "Projects", value);
                }
            }
        }
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DevelopmentDBModel", "FK_Tasks_TaskID_ParentTaskID", "Tasks1")]
        public EntityCollection<Task> Tasks1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Task>("DevelopmentDBModel.FK_Tasks_TaskID_ParentTaskID", "Tasks1");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Task>("DevelopmentDBModel.FK_Tasks_TaskID_ParentTaskID", "Tasks1", value);
                }
            }
        }
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DevelopmentDBModel", "FK_Tasks_TaskID_ParentTaskID", "Tasks")]
        public Task Task1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Task>("DevelopmentDBModel.FK_Tasks_TaskID_ParentTaskID", "Tasks").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Task>("DevelopmentDBModel.FK_Tasks_TaskID_ParentTaskID", "Tasks").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Task> Task1Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Task>("DevelopmentDBModel.FK_Tasks_TaskID_ParentTaskID", "Tasks");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Task>("DevelopmentDBModel.FK_Tasks_TaskID_ParentTaskID", "Tasks", value);
                }
            }
        }
    }
}
