/*
 * Entity Framework entity for a project: key, name, start date, optional end date and a postponed
 * flag. Scalar setters notify the change tracker through ReportPropertyChanging and
 * ReportPropertyChanged. Three collection properties read the RelationshipManager, giving the
 * project's developers, scrums and tasks. Each relationship name is shared with the matching
 * navigation property on the other entity, so an edit made from either side alters the same
 * relationship.
 */
namespace Core
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="DevelopmentDBModel", Name="Project")]
    public class Project : EntityObject
    {
        /// <summary>
        /// Sets the four required columns. EndDate, the only nullable scalar, is left null.
        /// </summary>
        public static Project CreateProject(int projectID, string name, global::System.DateTime startDate, bool isPostponed)
        {
            Project project = new Project();
            project.ProjectID = projectID;
            project.Name = name;
            project.StartDate = startDate;
            project.IsPostponed = isPostponed;
            return project;
        }

        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int ProjectID
        {
            get
            {
                return _ProjectID;
            }
            set
            {
                // A key change is reported only when the new value differs, so setting the same ID
                // is silent.
                if (_ProjectID != value)
                {
                    ReportPropertyChanging("ProjectID");
                    _ProjectID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ProjectID");
                }
            }
        }
        private int _ProjectID;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // With false as the nullable flag, assigning null throws a ConstraintException.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime StartDate
        {
            get
            {
                return _StartDate;
            }
            set
            {
                ReportPropertyChanging("StartDate");
                _StartDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StartDate");
            }
        }
        private global::System.DateTime _StartDate;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                ReportPropertyChanging("EndDate");
                // Null is allowed here, as mapped with IsNullable=true. Null means no end date is
                // stored, and nothing compares it with StartDate.
                _EndDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EndDate");
            }
        }
        private Nullable<global::System.DateTime> _EndDate;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public bool IsPostponed
        {
            get
            {
                return _IsPostponed;
            }
            set
            {
                ReportPropertyChanging("IsPostponed");
                // Always reported, even when the flag keeps its current value.
                _IsPostponed = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsPostponed");
            }
        }
        private bool _IsPostponed;

        [DataMember()]
        [EdmRelationshipNavigationProperty("DevelopmentDBModel", "FK_Developers_Projects_ProjectID", "Developers")]
        [SoapIgnore]
        [XmlIgnore]
        public EntityCollection<Developer> Developers
        {
            get
            {
                // Same relationship that Developer.Project uses, so adding a developer here also
                // sets that developer's Project end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Developer>("DevelopmentDBModel.FK_Developers_Projects_ProjectID", "Developers");
            }
            set
            {
                // Null is ignored. A non-null collection is installed, for example one rebuilt
                // during data-contract deserialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Developer>("DevelopmentDBModel.FK_Developers_Projects_ProjectID", "Developers", value);
                }
            }
        }

        [DataMember()]
        [EdmRelationshipNavigationProperty("DevelopmentDBModel", "FK_ScrumNotes_Projects_ProjectID", "Scrums")]
        [SoapIgnore]
        [XmlIgnore]
        public EntityCollection<Scrum> Scrums
        {
            get
            {
                // Collection of Scrum entities under the relationship named
                // FK_ScrumNotes_Projects_ProjectID, with role Scrums.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Scrum>("DevelopmentDBModel.FK_ScrumNotes_Projects_ProjectID", "Scrums");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Scrum>("DevelopmentDBModel.FK_ScrumNotes_Projects_ProjectID", "Scrums", value);
                }
            }
        }

        [DataMember()]
        [EdmRelationshipNavigationProperty("DevelopmentDBModel", "FK_Tasks_Projects_ProjectID", "Tasks")]
        [SoapIgnore]
        [XmlIgnore]
        public EntityCollection<Task> Tasks
        {
            get
            {
                // Collection of tasks linked through FK_Tasks_Projects_ProjectID. With lazy
                // loading on, the first read on an attached project can load them.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Task>("DevelopmentDBModel.FK_Tasks_Projects_ProjectID", "Tasks");
            }
            set
            {
                // As with the other collections, null leaves the existing tasks collection in
                // place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Task>("DevelopmentDBModel.FK_Tasks_Projects_ProjectID", "Tasks", value);
                }
            }
        }

    }
}
