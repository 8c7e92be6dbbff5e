/*
 * Holds one file's record as get/set properties over private fields, with no validation. CheckinId
 * ties the file to a checkin by number, and nothing here checks that it exists.
 */
#pragma warning disable 1591

namespace Core.Data.BusinessObjects
{
    using System.Web;
    
    public class MyFile
    {
        private int fileId; //File Id
        private int checkinId; //Checkin Id
        private string name; //File Name
        /// <summary>
        /// Stored as long, so sizes above int.MaxValue (2,147,483,647 bytes) still fit; when never
        /// set it reads 0.
        /// </summary>
        private long size; //Size in bytes

        public int FileId
        {
            get
            {
                return fileId;
            }
            set
            {
                fileId = value;
            }
        }

        public int CheckinId
        {
            get
            {
                return checkinId;
            }
            set
            {
                checkinId = value;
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

        public long Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }
    }
}
