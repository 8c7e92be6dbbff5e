/*
 * Plain data holder for a meeting; its duration limit may be null.
 */
namespace Core.Data.BusinessObjects {
    public class MyScrumMeeting {
        public int MeetingId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public double? MaxDuration { get; set; }
    }
}
