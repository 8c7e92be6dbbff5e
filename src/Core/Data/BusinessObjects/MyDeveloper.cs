/*
 * Holds one developer's record as plain mutable properties, each a direct pass-through to a
 * private field with no checks, so any value is stored exactly as given. ProjectId links the
 * developer to a project by number, and VirtualMachines holds MyVirtualMachine records whose own
 * DeveloperId can point back here; nothing in this class keeps those ids in step. Warning 1591 is
 * suppressed, so these public members carry no XML docs without compiler warnings.
 */
#pragma warning disable 1591

namespace Core.Data.BusinessObjects
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    
    public class MyDeveloper
    {
        private int developerId; //Developer Id
        private int projectId; //Project Id
        private string name; //Full Name
        private string position; // Position
        /// <summary>
        /// DateTime is a value type, so an unset hire date reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime hireDate; //Date hired
        /// <summary>
        /// Nullable, so null can stand for a missing salary, kept apart from an actual 0.
        /// </summary>
        private decimal? salary; //Income

        /// <summary>
        /// The getter returns the same reference the setter stored, so later changes to the
        /// caller's collection show through here.
        /// </summary>
        private IEnumerable<MyVirtualMachine> virtualMachines;

        public int DeveloperId
        {
            get
            {
                return developerId;
            }
            set
            {
                developerId = value;
            }
        }

        public int ProjectId
        {
            get
            {
                return projectId;
            }
            set
            {
                projectId = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public DateTime HireDate
        {
            get
            {
                return hireDate;
            }
            set
            {
                hireDate = value;
            }
        }
        public decimal? Salary
        {
            get
            {
                return salary;
            }
            set
            {
                salary = value;
            }
        }
        public IEnumerable<MyVirtualMachine> VirtualMachines
        {
            get
            {
                return virtualMachines;
            }
            set
            {
                virtualMachines = value;
            }
        }
    }
}
