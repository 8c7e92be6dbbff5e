/*
 * Plain data holder for one checkin of a task, with its files.
 */
using System;
using System.Collections.Generic;

namespace Core.Data.BusinessObjects {
    public class MyCheckin {
        public int CheckinId { get; set; }
        public int TaskId { get; set; }
        public DateTime CheckinDate { get; set; }

        public IEnumerable<MyFile> Files { get; set; }
    }
}
