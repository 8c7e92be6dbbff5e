/*
 * Holds the database state the tests build on. DatabaseCollection serializes every test class that
 * joins the database collection, Clear empties each table, and Add inserts one fixed set of
 * related rows in a single SaveChanges. Clear first calls Site.Start so that Site's static setup
 * has run before any context opens its connection.
 */
using System;
using Core;
using Xunit;

namespace Sample.Tests
{
    /// <summary>
    /// Test classes in this collection run one after another, never beside each other.
    /// </summary>
    [CollectionDefinition("database", DisableParallelization = true)]
    public class DatabaseCollection
    {
    }

    /// <summary>
    /// Rows added through DevelopmentDBEntities, as a caller of Core adds them.
    /// </summary>
    internal static class TestData
    {
        public static void Clear()
        {
            // The empty call is there for its side effect: the first access to a static member of
            // Site runs its static constructor.
            Site.Start();
            using (DevelopmentDBEntities database = new DevelopmentDBEntities())
            {
                // Rows go before the rows they point at: files before check-ins, scrums before
                // meetings, and machines before developers before projects. ParentTaskID is set to
                // null first so that deleting tasks never leaves one task referring to another.
                database.ExecuteStoreCommand("DELETE FROM \"Files\"; DELETE FROM \"Checkins\"; UPDATE \"Tasks\" SET \"ParentTaskID\" = NULL; DELETE FROM \"Tasks\"; DELETE FROM \"Scrums\"; DELETE FROM \"ScrumMeetings\"; DELETE FROM \"VirtualMachines\"; DELETE FROM \"Developers\"; DELETE FROM \"Projects\"");
            }
        }

        /// <summary>
        /// Project 1 (Alpha) with developers 10 (two machines) and 11, scrum 100 and tasks 20 and 21
        /// (child of 20, with check-in 30 and two files); project 2 (Beta) with scrum 101 and nothing else.
        /// </summary>
        public static void Add()
        {
            using (DevelopmentDBEntities database = new DevelopmentDBEntities())
            {
                database.AddToProjects(Project.CreateProject(1, "Alpha", new DateTime(2026, 1, 5), false));
                Project beta = Project.CreateProject(2, "Beta", new DateTime(2026, 2, 1), true);
                beta.EndDate = new DateTime(2026, 6, 30);
                database.AddToProjects(beta);
                database.AddToDevelopers(Developer.CreateDeveloper(10, 1, "Ann", new DateTime(2020, 3, 1)));
                Developer bob = Developer.CreateDeveloper(11, 1, "Bob", new DateTime(2021, 4, 2));
                bob.Salary = 5000.5m;
                bob.Position = "Tester";
                database.AddToDevelopers(bob);
                database.AddToVirtualMachines(VirtualMachine.CreateVirtualMachine("vm-a", 10));
                VirtualMachine machine = VirtualMachine.CreateVirtualMachine("vm-b", 10);
                // One shifted left by 40 is far above the 32-bit range, as is the size of file 41
                // below, so both store values that do not fit in an int.
                machine.DelegatedSpace = 1L << 40;
                machine.ExpirationDate = new DateTime(2027, 1, 1);
                database.AddToVirtualMachines(machine);
                ScrumMeeting daily = ScrumMeeting.CreateScrumMeeting(100);
                daily.Name = "Daily";
                daily.MaxDuration = 0.25;
                database.AddToScrumMeetings(daily);
                database.AddToScrumMeetings(ScrumMeeting.CreateScrumMeeting(101));
                Scrum scrum = Scrum.CreateScrum(1, 100, new DateTime(2026, 1, 6), "Carl", false);
                scrum.Priority = 2;
                database.AddToScrums(scrum);
                database.AddToScrums(Scrum.CreateScrum(2, 101, new DateTime(2026, 2, 2), "Dora", true));
                database.AddToTasks(Task.CreateTask(20, 1, false));
                Task child = Task.CreateTask(21, 1, true);
                child.ParentTaskID = 20;
                child.Name = "Child";
                database.AddToTasks(child);
                database.AddToCheckins(Checkin.CreateCheckin(30, new DateTime(2026, 1, 7, 9, 30, 0), 21));
                database.AddToFiles(File.CreateFile(40, 30, "a.cs", 120));
                database.AddToFiles(File.CreateFile(41, 30, "b.cs", 3000000000L));
                // Nothing reaches the store until this single SaveChanges.
                database.SaveChanges();
            }
        }
    }
}
