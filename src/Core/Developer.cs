/*
 * Entity Framework entity for a developer: key, project ID, name and hire date, plus optional
 * position and salary. Writes go through ReportPropertyChanging and ReportPropertyChanged so the
 * owning ObjectContext tracks them. StructuralObject.SetValidValue enforces each string's
 * nullability. Relationship properties resolve through the RelationshipManager: one Project per
 * developer and a collection of VirtualMachine entities. Both are identified by a relationship
 * name plus a role name, and these must match the model exactly.
 */
namespace Core
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    [Serializable()]
    [EdmEntityType(NamespaceName="DevelopmentDBModel", Name="Developer")]
    [DataContract(IsReference=true)]
    public class Developer : EntityObject
    {
        /// <summary>
        /// Sets only the non-nullable columns, so Position and Salary stay null, which their
        /// IsNullable=true mappings allow. Passing a null name makes the Name setter throw, and no
        /// developer is returned.
        /// </summary>
        public static Developer CreateDeveloper(int developerID, int projectID, string name, global::System.DateTime hireDate)
        {
            Developer developer = new Developer();
            developer.DeveloperID = developerID;
            developer.ProjectID = projectID;
            developer.Name = name;
            developer.HireDate = hireDate;
            return developer;
        }

        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int DeveloperID
        {
            get
            {
                return _DeveloperID;
            }
            set
            {
                // Only an actual change of key is reported. Assigning the same ID does nothing.
                if (_DeveloperID != value)
                {
                    ReportPropertyChanging("DeveloperID");
                    _DeveloperID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("DeveloperID");
                }
            }
        }
        private int _DeveloperID;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int ProjectID
        {
            get
            {
                return _ProjectID;
            }
            set
            {
                ReportPropertyChanging("ProjectID");
                _ProjectID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ProjectID");
            }
        }
        private int _ProjectID;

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
                // Passing false as the nullable flag makes SetValidValue reject null with a
                // ConstraintException, so Name can never be set to null. An empty string is
                // accepted.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string Position
        {
            get
            {
                return _Position;
            }
            set
            {
                ReportPropertyChanging("Position");
                // Passing true permits null, so Position can be cleared, unlike Name.
                _Position = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Position");
            }
        }
        private string _Position;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime HireDate
        {
            get
            {
                return _HireDate;
            }
            set
            {
                ReportPropertyChanging("HireDate");
                _HireDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HireDate");
            }
        }
        private global::System.DateTime _HireDate;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<decimal> Salary
        {
            get
            {
                return _Salary;
            }
            set
            {
                ReportPropertyChanging("Salary");
                // A null Salary stores no value at all, which is distinct from a salary of 0.
                _Salary = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Salary");
            }
        }
        private Nullable<decimal> _Salary;

        [DataMember()]
        [EdmRelationshipNavigationProperty("DevelopmentDBModel", "FK_Developers_DeveloperID", "VirtualMachines")]
        [SoapIgnore]
        [XmlIgnore]
        public EntityCollection<VirtualMachine> VirtualMachines
        {
            get
            {
                // With lazy loading on, the first read of an attached developer can load its
                // machines. The collection belongs to the relationship manager.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VirtualMachine>("DevelopmentDBModel.FK_Developers_DeveloperID", "VirtualMachines");
            }
            set
            {
                // Null is ignored, so the current collection stays. Clearing machines therefore
                // has to go through the collection's own methods.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VirtualMachine>("DevelopmentDBModel.FK_Developers_DeveloperID", "VirtualMachines", value);
                }
            }
        }

        [DataMember()]
        [EdmRelationshipNavigationProperty("DevelopmentDBModel", "FK_Developers_Projects_ProjectID", "Projects")]
        [SoapIgnore]
        [XmlIgnore]
        public Project Project
        {
            get
            {
                // Returns the single Project end, or null when none is related or loaded. Setting
                // it moves the developer to another project within the same relationship that
                // Project.Developers reads.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Project>("DevelopmentDBModel.FK_Developers_Projects_ProjectID", "Projects").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Project>("DevelopmentDBModel.FK_Developers_Projects_ProjectID", "Projects").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember()]
        public EntityReference<Project> ProjectReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Project>("DevelopmentDBModel.FK_Developers_Projects_ProjectID", "Projects");
            }
            set
            {
                // Only a non-null reference is installed, for example when the object graph is
                // rebuilt by deserialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Project>("DevelopmentDBModel.FK_Developers_Projects_ProjectID", "Projects", value);
                }
            }
        }

    }
}
