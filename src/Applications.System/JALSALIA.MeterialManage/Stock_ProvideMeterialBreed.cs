/*
 * Stock_ProvideMeterialBreed holds one record keyed by PMBID and tracks its state with two flags,
 * IsNewData and IsChange. Every property setter sets IsChange to true. The parameterless
 * constructor starts a record as new and changed, while the id constructor starts it as neither.
 * UpdateRedundanceData looks up a Stock_Supply by SupplyID and a Stock_MeterialBreed by
 * MeterialBreedID, then copies their values into the R_ fields through the setters, so any copy
 * also marks the record changed.
 */
namespace JALSALIA.MeterialManage
{
   public class Stock_ProvideMeterialBreed
    {
       /// <summary>
       /// Writes _PMBID directly rather than through the setter, so IsChange stays false; every
       /// other field keeps its default of 0 or null until set.
       /// </summary>
       public Stock_ProvideMeterialBreed(decimal PMBID)
        {
            IsChange = false;
            IsNewData = false;
            _PMBID = PMBID;
        }        
       /// <summary>
       /// PMBID stays 0 here, and both flags start true.
       /// </summary>
       public Stock_ProvideMeterialBreed()
        {
            IsNewData = true;
            IsChange = true;
        }
#region public 方法属性

        private decimal _PMBID;
        /// <summary>
        /// Any assignment raises IsChange, even one that stores the value already held.
        /// </summary>
        public decimal PMBID
        {
            set
            {
                _PMBID = value;
                IsChange = true;
            }
            get { return _PMBID; }
        }
 
        private decimal _SupplyID;
        public decimal SupplyID
        {
            set
            {
                _SupplyID = value;
                IsChange = true;
            }
            get { return _SupplyID; }
        }
 
        private decimal _MeterialBreedID;
        public decimal MeterialBreedID
        {
            set
            {
                _MeterialBreedID = value;
                IsChange = true;
            }
            get { return _MeterialBreedID; }
        }
 
        /// <summary>
        /// The R_Provider and R_Meterial fields are filled by UpdateRedundanceData from the supply.
        /// The R_Factory and R_Breed fields are filled from the breed.
        /// </summary>
        private decimal _R_ProviderID;
        public decimal R_ProviderID
        {
            set
            {
                _R_ProviderID = value;
                IsChange = true;
            }
            get { return _R_ProviderID; }
        }
 
        private string _R_ProviderName;
        public string R_ProviderName
        {
            set
            {
                _R_ProviderName = value;
                IsChange = true;
            }
            get { return _R_ProviderName; }
        }

        private string _R_ProviderCode;
        public string R_ProviderCode
        {
            set
            {
                _R_ProviderCode = value;
                IsChange = true;
            }
            get { return _R_ProviderCode; }
        }
 
        private decimal _R_MeterialID;
        public decimal R_MeterialID
        {
            set
            {
                _R_MeterialID = value;
                IsChange = true;
            }
            get { return _R_MeterialID; }
        }
 
        private string _R_MeterialName;
        public string R_MeterialName
        {
            set
            {
                _R_MeterialName = value;
                IsChange = true;
            }
            get { return _R_MeterialName; }
        }
 
        private string _R_MeterialCode;
        public string R_MeterialCode
        {
            set
            {
                _R_MeterialCode = value;
                IsChange = true;
            }
            get { return _R_MeterialCode; }
        }
 
        private decimal _R_MeterialTypeID;
        public decimal R_MeterialTypeID
        {
            set
            {
                _R_MeterialTypeID = value;
                IsChange = true;
            }
            get { return _R_MeterialTypeID; }
        }
 
        private string _R_MeterialTypeName;
        public string R_MeterialTypeName
        {
            set
            {
                _R_MeterialTypeName = value;
                IsChange = true;
            }
            get { return _R_MeterialTypeName; }
        }

        private string _R_MeterialTypeCode;
        public string R_MeterialTypeCode
        {
            set
            {
                _R_MeterialTypeCode = value;
                IsChange = true;
            }
            get { return _R_MeterialTypeCode; }
        }
 
        private int _R_IsTrunOverMeterial;
        public int R_IsTrunOverMeterial
        {
            set
            {
                _R_IsTrunOverMeterial = value;
                IsChange = true;
            }
            get { return _R_IsTrunOverMeterial; }
        }
 
        private string _R_FactoryName;
        public string R_FactoryName
        {
            set
            {
                _R_FactoryName = value;
                IsChange = true;
            }
            get { return _R_FactoryName; }
        }
 
        private string _R_BreedName;
        public string R_BreedName
        {
            set
            {
                _R_BreedName = value;
                IsChange = true;
            }
            get { return _R_BreedName; }
        }
 
        private decimal _R_FactoryID;
        public decimal R_FactoryID
        {
            set
            {
                _R_FactoryID = value;
                IsChange = true;
            }
            get { return _R_FactoryID; }
        }
 
        private string _R_FactoryCode;
        public string R_FactoryCode
        {
            set
            {
                _R_FactoryCode = value;
                IsChange = true;
            }
            get { return _R_FactoryCode; }
        }

        private string _R_MeterialUnit;
        public string R_MeterialUnit
        {
            set
            {
                _R_MeterialUnit = value;
                IsChange = true;
            }
            get { return _R_MeterialUnit; }
        }

        private string _R_MeterialTypePY;
        public string R_MeterialTypePY
        {
            set
            {
                _R_MeterialTypePY = value;
                IsChange = true;
            }
            get { return _R_MeterialTypePY; }
        }

        private string _R_MeterialPY;
        public string R_MeterialPY
        {
            set
            {
                _R_MeterialPY = value;
                IsChange = true;
            }
            get { return _R_MeterialPY; }
        }
      
        private string _R_FactoryPY;
        public string R_FactoryPY
        {
            set
            {
                _R_FactoryPY = value;
                IsChange = true;
            }
            get { return _R_FactoryPY; }
        }
 
        private string _R_BreedPY;
        public string R_BreedPY
        {
            set
            {
                _R_BreedPY = value;
                IsChange = true;
            }
            get { return _R_BreedPY; }
        }

        /// <summary>
        /// Only the constructors can write this flag besides the setters, and none of these sets it
        /// back to false. Once a setter runs, it stays true for the life of the object.
        /// </summary>
        private bool _IsChange;
        public bool IsChange
        {
            get { return _IsChange; }
            private set { _IsChange = value; }
        }

        /// <summary>
        /// Set only in the constructors, so it records which constructor built the object and no
        /// later call changes it.
        /// </summary>
        private bool _IsNewData;
        public bool IsNewData
        {
            get { return _IsNewData; }
            private set { _IsNewData = value; }
        }
#endregion
#region public 方法函数

	 /// <summary>
	 /// Each lookup runs independently, so one call may refresh the supply fields, the breed
	 /// fields, both or neither. The R_ values already held are kept for any part that is skipped.
	 /// </summary>
	 public void UpdateRedundanceData()
        {
         
            // When SupplyID is 0 or negative, no lookup is made. The same is true when OpenOne
            // returns null. In both cases the supply-derived fields keep their current values.
            if ( SupplyID>0)
            {
                Stock_Supply supply = Stock_SupplyOP.OpenOne(SupplyID);
                if (supply != null)
                {
                    // Each copy goes through a setter, so finding a supply sets IsChange even when
                    // every value matches. For example, a record built with the id constructor,
                    // with SupplyID 5 found, ends with IsChange true. R_ProviderID and
                    // R_MeterialID come from the supply's own ProviderID and MeterialID, not from
                    // its R_ fields.
                    R_ProviderName = supply.R_ProviderName;
                    R_ProviderID = supply.ProviderID;
                    R_ProviderCode = supply.R_ProviderCode;
                    R_MeterialUnit = supply.R_MeterialUnit;
                    R_MeterialTypeName = supply.R_MeterialTypeName;
                    R_MeterialTypeID = supply.R_MeterialTypeID;
                    R_MeterialTypeCode = supply.R_MeterialTypeCode;
                    R_MeterialName = supply.R_MeterialName;
                    R_MeterialID = supply.MeterialID;
                    R_MeterialCode = supply.R_MeterialCode;
                    R_IsTrunOverMeterial = supply.R_IsTurnOverMeterial;
                    R_MeterialTypePY=supply.R_MeterialTypePY;
                    R_MeterialPY = supply.R_MeterialPY;
                }
            }

            // Checked after the supply block and not inside it, so a record with SupplyID 0 but
            // MeterialBreedID 3 still gets its breed fields filled.
            if( MeterialBreedID >0)
            {
                Stock_MeterialBreed breed = Stock_MeterialBreedOP.OpenOne(MeterialBreedID);
                if (breed != null)
                {
                    // The name and PY values come from the breed's own Name and PY properties, and
                    // R_FactoryID comes from its FactoryID. The factory code, name and PY come
                    // from the breed's R_ fields.
                    R_BreedName = breed.Name;
                    R_FactoryCode = breed.R_FactoryCode;
                    R_FactoryID = breed.FactoryID;
                    R_FactoryName = breed.R_FactoryName;
                    R_FactoryPY = breed.R_FactoryPY;
                    R_BreedPY = breed.PY;
                }
            }
        }
	 public void UpdateRedundanceDataToTable()
	 {}

#endregion
    }

}
