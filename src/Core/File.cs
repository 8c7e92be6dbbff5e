/*
 * Entity Framework entity for a file belonging to a check-in: its key, the check-in's ID, a name
 * and a size. Scalar writes are reported to the change tracker through ReportPropertyChanging and
 * ReportPropertyChanged. The single Checkin navigation is resolved through the
 * RelationshipManager. It uses the same relationship, FK_Files_Checkins_CheckinID, that
 * Checkin.Files reads from the other side.
 */
namespace Core
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    [Serializable()]
    [EdmEntityType(NamespaceName="DevelopmentDBModel", Name="File")]
    [DataContract(IsReference=true)]
    public class File : EntityObject
    {
        /// <summary>
        /// All four columns are required, so the factory takes them all. Size is Int64, so values
        /// above the Int32 limit, such as 3,000,000,000 bytes, fit.
        /// </summary>
        public static File CreateFile(int fileID, int checkinID, string name, Int64 size)
        {
            File file = new File();
            file.FileID = fileID;
            file.CheckinID = checkinID;
            file.Name = name;
            file.Size = size;
            return file;
        }

        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int FileID
        {
            get
            {
                return _FileID;
            }
            set
            {
                // Reassigning the current key is a no-op. Only a real change is reported.
                if (_FileID != value)
                {
                    ReportPropertyChanging("FileID");
                    _FileID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FileID");
                }
            }
        }
        private int _FileID;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int CheckinID
        {
            get
            {
                return _CheckinID;
            }
            set
            {
                ReportPropertyChanging("CheckinID");
                // The foreign key to the owning check-in is reported like any other column, with
                // no check that the ID exists.
                _CheckinID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CheckinID");
            }
        }
        private int _CheckinID;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // With false as the nullable flag, a null name throws a ConstraintException. An
                // empty string passes.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public Int64 Size
        {
            get
            {
                return _Size;
            }
            set
            {
                ReportPropertyChanging("Size");
                // SetValidValue returns a value-type argument unchanged, so negative sizes are
                // stored as given.
                _Size = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Size");
            }
        }
        private Int64 _Size;

        [DataMember()]
        [EdmRelationshipNavigationProperty("DevelopmentDBModel", "FK_Files_Checkins_CheckinID", "Checkins")]
        [SoapIgnore]
        [XmlIgnore]
        public Checkin Checkin
        {
            get
            {
                // With lazy loading on, reading this on an attached file can load the check-in. It
                // yields null when nothing is related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Checkin>("DevelopmentDBModel.FK_Files_Checkins_CheckinID", "Checkins").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Checkin>("DevelopmentDBModel.FK_Files_Checkins_CheckinID", "Checkins").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember()]
        public EntityReference<Checkin> CheckinReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Checkin>("DevelopmentDBModel.FK_Files_Checkins_CheckinID", "Checkins");
            }
            set
            {
                // Null is ignored and the existing reference kept. A non-null reference becomes
                // this file's end of the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Checkin>("DevelopmentDBModel.FK_Files_Checkins_CheckinID", "Checkins", value);
                }
            }
        }

    }
}
