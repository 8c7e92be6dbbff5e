using System;
using System.Collections.Generic;

namespace Core.Data.BusinessObjects
{
    /// <summary>
    /// A project for display, with its developers, scrums and tasks as child collections.
    /// EndDate is nullable, so a project need not have ended.
    /// </summary>
    public class MyProject
    {
        public int ProjectId { get; set; }
        public string Name { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool IsPostponed { get; set; }
        public IEnumerable<MyDeveloper> Developers { get; set; }
        public IEnumerable<MyScrum> Scrums { get; set; }
        public IEnumerable<MyTask> Tasks { get; set; }
    }
}
