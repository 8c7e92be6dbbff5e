/*
 * Entity Framework entity for the Checkin type of DevelopmentDBModel, holding a check-in's key,
 * date and owning task ID. Each scalar setter brackets its write with ReportPropertyChanging and
 * ReportPropertyChanged, so the owning ObjectContext's change tracker and any property-change
 * listeners see the edit. Navigation properties store nothing themselves. They look up
 * relationship ends in the entity's RelationshipManager by relationship name and role, linking a
 * check-in to one Task and to many File entities.
 */
namespace Core
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    [Serializable()]
    [EdmEntityType(NamespaceName="DevelopmentDBModel", Name="Checkin")]
    [DataContract(IsReference=true)]
    public class Checkin : EntityObject
    {
        /// <summary>
        /// Fills all three required scalar columns. The entity it returns is detached until it is
        /// added to a context, for example through AddToCheckins.
        /// </summary>
        public static Checkin CreateCheckin(int checkinID, global::System.DateTime checkinDate, int taskID)
        {
            Checkin checkin = new Checkin();
            checkin.CheckinID = checkinID;
            checkin.CheckinDate = checkinDate;
            checkin.TaskID = taskID;
            return checkin;
        }

        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int CheckinID
        {
            get
            {
                return _CheckinID;
            }
            set
            {
                // The key setter reports a change only when the value differs, so reassigning the
                // current key skips the notification path. The other setters always take that
                // path, even for equal values.
                if (_CheckinID != value)
                {
                    ReportPropertyChanging("CheckinID");
                    _CheckinID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("CheckinID");
                }
            }
        }
        private int _CheckinID;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime CheckinDate
        {
            get
            {
                return _CheckinDate;
            }
            set
            {
                ReportPropertyChanging("CheckinDate");
                _CheckinDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CheckinDate");
            }
        }
        private global::System.DateTime _CheckinDate;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int TaskID
        {
            get
            {
                return _TaskID;
            }
            set
            {
                ReportPropertyChanging("TaskID");
                _TaskID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TaskID");
            }
        }
        private int _TaskID;

        [DataMember()]
        [EdmRelationshipNavigationProperty("DevelopmentDBModel", "FK_Checkings_Tasks_TaskID", "Tasks")]
        [SoapIgnore]
        [XmlIgnore]
        public Task Task
        {
            get
            {
                // Reads the single Task end of the relationship. With the context's lazy loading
                // on, the first read of an attached entity can load the task. The result is null
                // when no task is related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Task>("DevelopmentDBModel.FK_Checkings_Tasks_TaskID", "Tasks").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Task>("DevelopmentDBModel.FK_Checkings_Tasks_TaskID", "Tasks").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember()]
        public EntityReference<Task> TaskReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Task>("DevelopmentDBModel.FK_Checkings_Tasks_TaskID", "Tasks");
            }
            set
            {
                // A null assignment, such as one arriving during data-contract deserialization, is
                // ignored and the existing reference stays. A non-null reference is installed as
                // this entity's end of the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Task>("DevelopmentDBModel.FK_Checkings_Tasks_TaskID", "Tasks", value);
                }
            }
        }

        [DataMember()]
        [EdmRelationshipNavigationProperty("DevelopmentDBModel", "FK_Files_Checkins_CheckinID", "Files")]
        [SoapIgnore]
        [XmlIgnore]
        public EntityCollection<File> Files
        {
            get
            {
                // Returns the live collection owned by the relationship manager. Adding or
                // removing files here changes the relationship itself, and the context persists
                // that on save.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<File>("DevelopmentDBModel.FK_Files_Checkins_CheckinID", "Files");
            }
            set
            {
                // The same null rule as TaskReference applies: null leaves the current collection
                // in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<File>("DevelopmentDBModel.FK_Files_Checkins_CheckinID", "Files", value);
                }
            }
        }

    }
}
