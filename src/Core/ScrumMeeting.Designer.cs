namespace Core
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [EdmEntityTypeAttribute(NamespaceName="DevelopmentDBModel", Name="ScrumMeeting")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class ScrumMeeting : EntityObject
    {
        public static ScrumMeeting CreateScrumMeeting(int meetingID)
        {
            ScrumMeeting scrumMeeting = new ScrumMeeting();
            scrumMeeting.MeetingID = meetingID;
            return scrumMeeting;
        }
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
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private string _Description;
        partial void OnDescriptionChanging(string value);
        partial void OnDescriptionChanged();
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> MaxDuration
        {
            get
            {
                return _MaxDuration;
            }
            set
            {
                OnMaxDurationChanging(value);
                ReportPropertyChanging("MaxDuration");
                _MaxDuration = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MaxDuration");
                OnMaxDurationChanged();
            }
        }
        private Nullable<double> _MaxDuration;
        partial void OnMaxDurationChanging(Nullable<double> value);
        partial void OnMaxDurationChanged();
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DevelopmentDBModel", "FK_ScrumNotes_ScrumMeetings_MeetingID", "Scrums")]
        public EntityCollection<Scrum> Scrums
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Scrum>("DevelopmentDBModel.FK_ScrumNotes_ScrumMeetings_MeetingID", "Scrums");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Scrum>("DevelopmentDBModel.FK_ScrumNotes_ScrumMeetings_MeetingID", "Scrums", value);
                }
            }
        }
    }
}
