using System;
using System.Linq;
using Core;
using Xunit;

namespace Sample.Tests
{
    [Collection("database")]
    public class DataTests
    {
        public DataTests()
        {
            TestData.Clear();
        }

        [Fact]
        public void ContextAddsEntitiesAndFollowsTheirRelationshipsBothWays()
        {
            TestData.Add();

            using (DevelopmentDBEntities database = new DevelopmentDBEntities())
            {
                Project project = database.Projects.Single(p => p.ProjectID == 1);
                Assert.Equal(new[] { 10, 11 }, project.Developers.Select(d => d.DeveloperID).OrderBy(i => i));
                Developer developer = database.Developers.Single(d => d.DeveloperID == 10);
                Assert.Equal("Ann", developer.Name);
                Assert.Equal("Alpha", developer.Project.Name);
                Assert.Equal(new[] { "vm-a", "vm-b" }, developer.VirtualMachines.Select(v => v.VirtualMachineID).OrderBy(i => i));
                Scrum scrum = database.Scrums.Single(s => s.MeetingID == 100);
                Assert.Equal("Daily", scrum.ScrumMeeting.Name);
                Assert.Equal(1, scrum.ScrumMeeting.Scrums.Count);
                Task child = database.Tasks.Single(t => t.TaskID == 21);
                Assert.Equal(20, child.Task1.TaskID);
                Assert.Equal(21, child.Task1.Tasks1.Single().TaskID);
                Checkin checkin = database.Checkins.Single(c => c.CheckinID == 30);
                Assert.Equal(21, checkin.Task.TaskID);
                Assert.Equal(new[] { "a.cs", "b.cs" }, checkin.Files.Select(f => f.Name).OrderBy(n => n));
                Assert.Equal(30, database.Files.First().Checkin.CheckinID);
                Assert.Equal(2, database.ScrumMeetings.Count());
            }
            Assert.Throws<System.Data.ConstraintException>(() => Developer.CreateDeveloper(12, 1, null, DateTime.Today));
        }
    }
}
