/*
 * Holds one virtual machine's record as settable properties over private fields, with no checks on
 * any value. DeveloperId links it to a MyDeveloper by number, which can match a developer whose
 * VirtualMachines sequence includes this record; nothing here enforces that match.
 */
#pragma warning disable 1591

namespace Core.Data.BusinessObjects
{
    using System;
    using System.Web;
    
    public class MyVirtualMachine
    {
        /// <summary>
        /// Unlike the other ids, this one is a string, so an unset id reads as null rather than 0.
        /// </summary>
        private string virtualMachineId; //Virtual Machine Id
        private int developerId; //Developer Id
        private string operatingSystem; //Operating System
        /// <summary>
        /// Nullable, so null means no space value is stored, distinct from 0.
        /// </summary>
        private long? delegatedSpace; //Delegated Space
        /// <summary>
        /// Nullable, so null means no date is stored, kept apart from any real date.
        /// </summary>
        private DateTime? expirationDate; //Expiration Date

        public string VirtualMachineId
        {
            get
            {
                return virtualMachineId;
            }
            set
            {
                virtualMachineId = value;
            }
        }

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

        public string OperatingSystem
        {
            get
            {
                return operatingSystem;
            }
            set
            {
                operatingSystem = value;
            }
        }

        public long? DelegatedSpace
        {
            get
            {
                return delegatedSpace;
            }
            set
            {
                delegatedSpace = value;
            }
        }

        public DateTime? ExpirationDate
        {
            get
            {
                return expirationDate;
            }
            set
            {
                expirationDate = value;
            }
        }
    }
}
