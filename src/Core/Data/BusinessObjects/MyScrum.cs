/*
 * Plain data holder for one scrum entry: its project and meeting ids, date, notes, optional
 * priority and nested meeting details.
 */
using System;

namespace Core.Data.BusinessObjects {
    public class MyScrum {
        public int ProjectId { get; set; }
        public int MeetingId { get; set; }
        public DateTime OccurredOn { get; set; }
        public string ScrumMaster { get; set; }
        public string Notes { get; set; }
        public short? Priority { get; set; }
        public bool AreAllRequired { get; set; }
        public MyScrumMeeting ScrumMeetings { get; set; }
    }
}
