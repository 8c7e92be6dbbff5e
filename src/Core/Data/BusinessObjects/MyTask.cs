/*
 * Plain property bag for a task, its project, parent, completion flag and check-ins. Unlike the
 * entity classes, it has no change tracking.
 */
using System.Collections.Generic;

namespace Core.Data.BusinessObjects
{
    public class MyTask
    {
        public int TaskId { get; set; }
        public int ProjectId { get; set; }
        public string Name { get; set; }
        public int? ParentTaskId { get; set; }
        public bool IsCompleted { get; set; }
        public IEnumerable<MyCheckin> Checkins { get; set; }
    }
}
