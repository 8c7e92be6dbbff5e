namespace Core
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [EdmEntityTypeAttribute(NamespaceName="DevelopmentDBModel", Name="VirtualMachine")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VirtualMachine : EntityObject
    {
        public static VirtualMachine CreateVirtualMachine(string virtualMachineID, int developerID)
        {
            VirtualMachine virtualMachine = new VirtualMachine();
            virtualMachine.VirtualMachineID = virtualMachineID;
            virtualMachine.DeveloperID = developerID;
            return virtualMachine;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string VirtualMachineID
        {
            get
            {
                return _VirtualMachineID;
            }
            set
            {
                if (_VirtualMachineID != value)
                {
                    OnVirtualMachineIDChanging(value);
                    ReportPropertyChanging("VirtualMachineID");
                    _VirtualMachineID = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("VirtualMachineID");
                    OnVirtualMachineIDChanged();
                }
            }
        }
        private string _VirtualMachineID;
        partial void OnVirtualMachineIDChanging(string value);
        partial void OnVirtualMachineIDChanged();
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int DeveloperID
        {
            get
            {
                return _DeveloperID;
            }
            set
            {
                OnDeveloperIDChanging(value);
                ReportPropertyChanging("DeveloperID");
                _DeveloperID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DeveloperID");
                OnDeveloperIDChanged();
            }
        }
        private int _DeveloperID;
        partial void OnDeveloperIDChanging(int value);
        partial void OnDeveloperIDChanged();
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string OperatingSystem
        {
            get
            {
                return _OperatingSystem;
            }
            set
            {
                OnOperatingSystemChanging(value);
                ReportPropertyChanging("OperatingSystem");
                _OperatingSystem = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("OperatingSystem");
                OnOperatingSystemChanged();
            }
        }
        private string _OperatingSystem;
        partial void OnOperatingSystemChanging(string value);
        partial void OnOperatingSystemChanged();
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<long> DelegatedSpace
        {
            get
            {
                return _DelegatedSpace;
            }
            set
            {
                OnDelegatedSpaceChanging(value);
                ReportPropertyChanging("DelegatedSpace");
                _DelegatedSpace = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DelegatedSpace");
                OnDelegatedSpaceChanged();
            }
        }
        private Nullable<long> _DelegatedSpace;
        partial void OnDelegatedSpaceChanging(Nullable<long> value);
        partial void OnDelegatedSpaceChanged();
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ExpirationDate
        {
            get
            {
                return _ExpirationDate;
            }
            set
            {
                OnExpirationDateChanging(value);
                ReportPropertyChanging("ExpirationDate");
                _ExpirationDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ExpirationDate");
                OnExpirationDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _ExpirationDate;
        partial void OnExpirationDateChanging(Nullable<global::System.DateTime> value);
        partial void OnExpirationDateChanged();
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DevelopmentDBModel", "FK_Developers_DeveloperID", "Developers")]
        public Developer Developer
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Developer>("DevelopmentDBModel.FK_Developers_DeveloperID", "Developers").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Developer>("DevelopmentDBModel.FK_Developers_DeveloperID", "Developers").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Developer> DeveloperReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Developer>("DevelopmentDBModel.FK_Developers_DeveloperID", "Developers");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Developer>("DevelopmentDBModel.FK_Developers_DeveloperID", "Developers", value);
                }
            }
        }
    }
}
