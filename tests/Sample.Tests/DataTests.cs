/*
 * Checks the entity context against a real database. Each fact starts from tables the constructor
 * wiped and seeds the same rows through TestData.Add. It then reads them back through fresh
 * DevelopmentDBEntities contexts, first along navigation properties both ways, then through
 * nullable columns, paging, counts, and an update and delete saved from one context.
 */
using System;
using System.Linq;
using Core;
using Xunit;

namespace Sample.Tests
{
    /// <summary>
    /// Joins the database collection, whose definition turns off parallel runs, so no two facts
    /// clear and seed the same tables at once.
    /// </summary>
    [Collection("database")]
    public class DataTests
    {
        public DataTests()
        {
            // xUnit builds a new instance for each fact, so every fact begins with empty tables.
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
                Assert.Single(scrum.ScrumMeeting.Scrums);
                Task child = database.Tasks.Single(t => t.TaskID == 21);
                // Task1 leads from child 21 up to its parent 20, and Tasks1 leads back down to 21
                // only.
                Assert.Equal(20, child.Task1.TaskID);
                Assert.Equal(21, child.Task1.Tasks1.Single().TaskID);
                Checkin checkin = database.Checkins.Single(c => c.CheckinID == 30);
                Assert.Equal(21, checkin.Task.TaskID);
                Assert.Equal(new[] { "a.cs", "b.cs" }, checkin.Files.Select(f => f.Name).OrderBy(n => n));
                Assert.Equal(30, database.Files.First().Checkin.CheckinID);
                Assert.Equal(2, database.ScrumMeetings.Count());
            }
            // A null name is expected to fail at construction with ConstraintException, without
            // any context involved.
            Assert.Throws<System.Data.ConstraintException>(() => Developer.CreateDeveloper(12, 1, null, DateTime.Today));
        }

        [Fact]
        public void NullValuesRoundTripAndSortedPagesCountsUpdatesAndDeletesReachTheStore()
        {
            TestData.Add();
            using (DevelopmentDBEntities database = new DevelopmentDBEntities())
            {
                Assert.Null(database.Projects.Single(p => p.ProjectID == 1).EndDate);
                Assert.Equal(new DateTime(2026, 6, 30), database.Projects.Single(p => p.ProjectID == 2).EndDate);
                Assert.Null(database.Developers.Single(d => d.DeveloperID == 10).Salary);
                Assert.Equal(5000.5m, database.Developers.Single(d => d.DeveloperID == 11).Salary);
                Assert.Null(database.Scrums.Single(s => s.MeetingID == 101).Priority);
                // Descending order gives 41 then 40, and skipping one and taking one leaves 40.
                Assert.Equal(new[] { 40 }, database.Files.OrderByDescending(f => f.FileID).Skip(1).Take(1).Select(f => f.FileID));
                Assert.Equal(2, database.Files.Count(f => f.CheckinID == 30));
                // Only task 20 was seeded without a parent.
                Assert.Equal(1, database.Tasks.Count(t => t.ParentTaskID == null));

                database.Developers.Single(d => d.DeveloperID == 10).Salary = 10.25m;
                database.DeleteObject(database.Files.Single(f => f.FileID == 41));
                database.SaveChanges();
            }
            // A new context reads from the store rather than reusing objects the first one
            // tracked, so these checks show SaveChanges wrote the salary and removed file 41.
            using (DevelopmentDBEntities database = new DevelopmentDBEntities())
            {
                Assert.Equal(10.25m, database.Developers.Single(d => d.DeveloperID == 10).Salary);
                Assert.Equal(new[] { 40 }, database.Files.Select(f => f.FileID));
            }
        }
    }
}
