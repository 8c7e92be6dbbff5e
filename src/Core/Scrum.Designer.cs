namespace Core
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [EdmEntityTypeAttribute(NamespaceName="DevelopmentDBModel", Name="Scrum")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Scrum : EntityObject
    {
        public static Scrum CreateScrum(int projectID, int meetingID, global::System.DateTime occurredOn, string scrumMaster, bool areAllRequired)
        {
            Scrum scrum = new Scrum();
            scrum.ProjectID = projectID;
            scrum.MeetingID = meetingID;
            scrum.OccurredOn = occurredOn;
            scrum.ScrumMaster = scrumMaster;
            scrum.AreAllRequired = areAllRequired;
            return scrum;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ProjectID
        {
            get
            {
                return _ProjectID;
            }
            set
            {
                if (_ProjectID != value)
                {
                    ReportPropertyChanging("ProjectID");
                    _ProjectID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ProjectID");
                }
            }
        }
        private int _ProjectID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int MeetingID
        {
            get
            {
                return _MeetingID;
            }
            set
            {
                if (_MeetingID != value)
                {
                    ReportPropertyChanging("MeetingID");
                    _MeetingID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("MeetingID");
                }
            }
        }
        private int _MeetingID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime OccurredOn
        {
            get
            {
                return _OccurredOn;
            }
            set
            {
                OnOccurredOnChanging(value);
                ReportPropertyChanging("OccurredOn");
                _OccurredOn = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OccurredOn");
                OnOccurredOnChanged();
            }
        }
        private global::System.DateTime _OccurredOn;
        partial void OnOccurredOnChanging(global::System.DateTime value);
        partial void OnOccurredOnChanged();
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string ScrumMaster
        {
            get
            {
                return _ScrumMaster;
            }
            set
            {
                OnScrumMasterChanging(value);
                ReportPropertyChanging("ScrumMaster");
                _ScrumMaster = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ScrumMaster");
                OnScrumMasterChanged();
            }
        }
        private string _ScrumMaster;
        partial void OnScrumMasterChanging(string value);
        partial void OnScrumMasterChanged();
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Notes
        {
            get
            {
                return _Notes;
            }
            set
            {
                OnNotesChanging(value);
                ReportPropertyChanging("Notes");
                _Notes = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Notes");
                OnNotesChanged();
            }
        }
        private string _Notes;
        partial void OnNotesChanging(string value);
        partial void OnNotesChanged();
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> Priority
        {
            get
            {
                return _Priority;
            }
            set
            {
                OnPriorityChanging(value);
                ReportPropertyChanging("Priority");
                _Priority = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Priority");
                OnPriorityChanged();
            }
        }
        private Nullable<short> _Priority;
        partial void OnPriorityChanging(Nullable<short> value);
        partial void OnPriorityChanged();
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool AreAllRequired
        {
            get
            {
                return _AreAllRequired;
            }
            set
            {
                OnAreAllRequiredChanging(value);
                ReportPropertyChanging("AreAllRequired");
                _AreAllRequired = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AreAllRequired");
                OnAreAllRequiredChanged();
            }
        }
        private bool _AreAllRequired;
        partial void OnAreAllRequiredChanging(bool value);
        partial void OnAreAllRequiredChanged();
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DevelopmentDBModel", "FK_ScrumNotes_Projects_ProjectID", "Projects")]
        public Project Project
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Project>("DevelopmentDBModel.FK_ScrumNotes_Projects_ProjectID", "Projects").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Project>("DevelopmentDBModel.FK_ScrumNotes_Projects_ProjectID", "Projects").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Project> ProjectReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Project>("DevelopmentDBModel.FK_ScrumNotes_Projects_ProjectID", "Projects");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Project>("DevelopmentDBModel.FK_ScrumNotes_Projects_ProjectID", "Projects", value);
                }
            }
        }
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DevelopmentDBModel", "FK_ScrumNotes_ScrumMeetings_MeetingID", "ScrumMeetings")]
        public ScrumMeeting ScrumMeeting
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScrumMeeting>("DevelopmentDBModel.FK_ScrumNotes_ScrumMeetings_MeetingID", "ScrumMeetings").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScrumMeeting>("DevelopmentDBModel.FK_ScrumNotes_ScrumMeetings_MeetingID", "ScrumMeetings").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ScrumMeeting> ScrumMeetingReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScrumMeeting>("DevelopmentDBModel.FK_ScrumNotes_ScrumMeetings_MeetingID", "ScrumMeetings");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ScrumMeeting>("DevelopmentDBModel.FK_ScrumNotes_ScrumMeetings_MeetingID", "ScrumMeetings", value);
                }
            }
        }
    }
}
