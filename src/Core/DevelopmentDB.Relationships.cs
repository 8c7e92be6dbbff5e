using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using Core;

// The model's relationships, one per association of DevelopmentDB.csdl, each a foreign-key association.
[assembly: EdmSchema()]
[assembly: EdmRelationship("DevelopmentDBModel", "FK_Checkings_Tasks_TaskID", "Tasks", RelationshipMultiplicity.One, typeof(Task), "Checkins", RelationshipMultiplicity.Many, typeof(Checkin), true)]
[assembly: EdmRelationship("DevelopmentDBModel", "FK_Files_Checkins_CheckinID", "Checkins", RelationshipMultiplicity.One, typeof(Checkin), "Files", RelationshipMultiplicity.Many, typeof(File), true)]
[assembly: EdmRelationship("DevelopmentDBModel", "FK_Developers_DeveloperID", "Developers", RelationshipMultiplicity.One, typeof(Developer), "VirtualMachines", RelationshipMultiplicity.Many, typeof(VirtualMachine), true)]
[assembly: EdmRelationship("DevelopmentDBModel", "FK_Developers_Projects_ProjectID", "Projects", RelationshipMultiplicity.One, typeof(Project), "Developers", RelationshipMultiplicity.Many, typeof(Developer), true)]
[assembly: EdmRelationship("DevelopmentDBModel", "FK_ScrumNotes_Projects_ProjectID", "Projects", RelationshipMultiplicity.One, typeof(Project), "Scrums", RelationshipMultiplicity.Many, typeof(Scrum), true)]
[assembly: EdmRelationship("DevelopmentDBModel", "FK_ScrumNotes_ScrumMeetings_MeetingID", "ScrumMeetings", RelationshipMultiplicity.One, typeof(ScrumMeeting), "Scrums", RelationshipMultiplicity.Many, typeof(Scrum), true)]
[assembly: EdmRelationship("DevelopmentDBModel", "FK_Tasks_Projects_ProjectID", "Projects", RelationshipMultiplicity.One, typeof(Project), "Tasks", RelationshipMultiplicity.Many, typeof(Task), true)]
[assembly: EdmRelationship("DevelopmentDBModel", "FK_Tasks_TaskID_ParentTaskID", "Tasks", RelationshipMultiplicity.ZeroOrOne, typeof(Task), "Tasks1", RelationshipMultiplicity.Many, typeof(Task), true)]
