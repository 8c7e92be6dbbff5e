-- PostgreSQL schema of DevelopmentDB, the store that DevelopmentDB.ssdl describes.
CREATE TABLE "Projects" (
    "ProjectID" int4 NOT NULL,
    "Name" text NOT NULL,
    "StartDate" timestamp NOT NULL,
    "EndDate" timestamp,
    "IsPostponed" bool NOT NULL,
    PRIMARY KEY ("ProjectID")
);
CREATE TABLE "ScrumMeetings" (
    "MeetingID" int4 NOT NULL,
    "Name" text,
    "Description" text,
    "MaxDuration" float8,
    PRIMARY KEY ("MeetingID")
);
CREATE TABLE "Developers" (
    "DeveloperID" int4 NOT NULL,
    "ProjectID" int4 NOT NULL,
    "Name" text NOT NULL,
    "Position" text,
    "HireDate" timestamp NOT NULL,
    "Salary" numeric(19,4),
    PRIMARY KEY ("DeveloperID"),
    CONSTRAINT "FK_Developers_Projects_ProjectID" FOREIGN KEY ("ProjectID") REFERENCES "Projects" ("ProjectID")
);
CREATE TABLE "VirtualMachines" (
    "VirtualMachineID" text NOT NULL,
    "DeveloperID" int4 NOT NULL,
    "OperatingSystem" text,
    "DelegatedSpace" int8,
    "ExpirationDate" timestamp,
    PRIMARY KEY ("VirtualMachineID"),
    CONSTRAINT "FK_Developers_DeveloperID" FOREIGN KEY ("DeveloperID") REFERENCES "Developers" ("DeveloperID")
);
CREATE TABLE "Scrums" (
    "ProjectID" int4 NOT NULL,
    "MeetingID" int4 NOT NULL,
    "OccurredOn" timestamp NOT NULL,
    "ScrumMaster" text NOT NULL,
    "Notes" text,
    "Priority" int2,
    "AreAllRequired" bool NOT NULL,
    PRIMARY KEY ("ProjectID", "MeetingID"),
    CONSTRAINT "FK_ScrumNotes_Projects_ProjectID" FOREIGN KEY ("ProjectID") REFERENCES "Projects" ("ProjectID"),
    CONSTRAINT "FK_ScrumNotes_ScrumMeetings_MeetingID" FOREIGN KEY ("MeetingID") REFERENCES "ScrumMeetings" ("MeetingID")
);
CREATE TABLE "Tasks" (
    "TaskID" int4 NOT NULL,
    "ProjectID" int4 NOT NULL,
    "Name" text,
    "ParentTaskID" int4,
    "IsCompleted" bool NOT NULL,
    PRIMARY KEY ("TaskID"),
    CONSTRAINT "FK_Tasks_Projects_ProjectID" FOREIGN KEY ("ProjectID") REFERENCES "Projects" ("ProjectID"),
    CONSTRAINT "FK_Tasks_TaskID_ParentTaskID" FOREIGN KEY ("ParentTaskID") REFERENCES "Tasks" ("TaskID")
);
CREATE TABLE "Checkins" (
    "CheckinID" int4 NOT NULL,
    "CheckinDate" timestamp NOT NULL,
    "TaskID" int4 NOT NULL,
    PRIMARY KEY ("CheckinID"),
    CONSTRAINT "FK_Checkings_Tasks_TaskID" FOREIGN KEY ("TaskID") REFERENCES "Tasks" ("TaskID")
);
CREATE TABLE "Files" (
    "FileID" int4 NOT NULL,
    "CheckinID" int4 NOT NULL,
    "Name" text NOT NULL,
    "Size" int8 NOT NULL,
    PRIMARY KEY ("FileID"),
    CONSTRAINT "FK_Files_Checkins_CheckinID" FOREIGN KEY ("CheckinID") REFERENCES "Checkins" ("CheckinID")
);
