/*
 * Holds one material-breed record with change tracking and keeps its copied "R_" fields in step
 * with related type, factory and material records. Each public data setter stores the value and
 * sets IsChange. The ID constructor leaves both flags false, while the parameterless one sets both
 * true. UpdateRedundanceData refreshes PY and the R_ fields from lookups.
 * UpdateRedundanceDataToTable writes Name, PY and the factory values into six stock tables keyed
 * by the breed ID, so running the refresh first makes those written values match the current
 * FactoryID.
 */
using JALSALIA;
using JALSALIA.MeterialManage;
using System;

namespace JALSALIA.MeterialManage
{
    public class Stock_MeterialBreed
    {
        // Fields
        private decimal _MeterialBreedID;
        private decimal _MeterialID;
        private string _Name;
        private decimal _FactoryID;
        private string _Code;
        private string _R_FactoryName;
        private string _R_MeterialName;
        private string _R_MeterialCode;
        private decimal _R_MeterialTypeID;
        private string _R_MeterialTypeName;
        private string _R_MeterialTypeCode;
        private int _R_IsTurnOverMeterial;
        private string _R_FactoryCode;
        private string _R_MeterialUnit;
        private string _R_MeterialPrice;
        private string _PY;
        private string _R_MeterialTypePY;
        private string _R_MeterialPY;
        private string _R_FactoryPY;
        /// <summary>
        /// True once any public data setter has run or for a record built with the parameterless
        /// constructor; nothing shown sets it back to false.
        /// </summary>
        private bool _IsChange;
        /// <summary>
        /// True only for records created through the parameterless constructor.
        /// </summary>
        private bool _IsNewData;

        // Methods
        public Stock_MeterialBreed(decimal MeterialBreedID)
        {
            this.IsChange = false;
            this.IsNewData = false;
            // Assigns the field directly rather than through the property, so loading by ID leaves
            // IsChange false.
            this._MeterialBreedID = MeterialBreedID;
        }

        public Stock_MeterialBreed()
        {
            // A new record counts as both new and changed from the start.
            this.IsNewData = true;
            this.IsChange = true;
        }

        // Properties
        public decimal MeterialBreedID
        {
            get
            {
                return this._MeterialBreedID;
            }
            set
            {
                this._MeterialBreedID = value;
                // Every data setter sets IsChange, even when the assigned value equals the old
                // one.
                this.IsChange = true;
            }
        }
        public decimal MeterialID
        {
            get
            {
                return this._MeterialID;
            }
            set
            {
                this._MeterialID = value;
                this.IsChange = true;
            }
        }
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
                this.IsChange = true;
            }
        }
        public decimal FactoryID
        {
            get
            {
                return this._FactoryID;
            }
            set
            {
                this._FactoryID = value;
                this.IsChange = true;
            }
        }
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                this._Code = value;
                this.IsChange = true;
            }
        }
        public string R_FactoryName
        {
            get
            {
                return this._R_FactoryName;
            }
            set
            {
                this._R_FactoryName = value;
                this.IsChange = true;
            }
        }
        public string R_MeterialName
        {
            get
            {
                return this._R_MeterialName;
            }
            set
            {
                this._R_MeterialName = value;
                this.IsChange = true;
            }
        }
        public string R_MeterialCode
        {
            get
            {
                return this._R_MeterialCode;
            }
            set
            {
                this._R_MeterialCode = value;
                this.IsChange = true;
            }
        }
        public decimal R_MeterialTypeID
        {
            get
            {
                return this._R_MeterialTypeID;
            }
            set
            {
                this._R_MeterialTypeID = value;
                this.IsChange = true;
            }
        }
        public string R_MeterialTypeName
        {
            get
            {
                return this._R_MeterialTypeName;
            }
            set
            {
                this._R_MeterialTypeName = value;
                this.IsChange = true;
            }
        }
        public string R_MeterialTypeCode
        {
            get
            {
                return this._R_MeterialTypeCode;
            }
            set
            {
                this._R_MeterialTypeCode = value;
                this.IsChange = true;
            }
        }
        public int R_IsTurnOverMeterial
        {
            get
            {
                return this._R_IsTurnOverMeterial;
            }
            set
            {
                this._R_IsTurnOverMeterial = value;
                this.IsChange = true;
            }
        }
        public string R_FactoryCode
        {
            get
            {
                return this._R_FactoryCode;
            }
            set
            {
                this._R_FactoryCode = value;
                this.IsChange = true;
            }
        }
        public string R_MeterialUnit
        {
            get
            {
                return this._R_MeterialUnit;
            }
            set
            {
                this._R_MeterialUnit = value;
                this.IsChange = true;
            }
        }
        public string R_MeterialPrice
        {
            get
            {
                return this._R_MeterialPrice;
            }
            set
            {
                this._R_MeterialPrice = value;
                this.IsChange = true;
            }
        }
        public string PY
        {
            get
            {
                return this._PY;
            }
            set
            {
                this._PY = value;
                this.IsChange = true;
            }
        }
        public string R_MeterialTypePY
        {
            get
            {
                return this._R_MeterialTypePY;
            }
            set
            {
                this._R_MeterialTypePY = value;
                this.IsChange = true;
            }
        }
        public string R_MeterialPY
        {
            get
            {
                return this._R_MeterialPY;
            }
            set
            {
                this._R_MeterialPY = value;
                this.IsChange = true;
            }
        }
        public string R_FactoryPY
        {
            get
            {
                return this._R_FactoryPY;
            }
            set
            {
                this._R_FactoryPY = value;
                this.IsChange = true;
            }
        }
        public bool IsChange
        {
            get
            {
                return this._IsChange;
            }
            // Private setter: only the constructors and the data setters in this class change the
            // flag.
            private set
            {
                this._IsChange = value;
            }
        }
        public bool IsNewData
        {
            get
            {
                return this._IsNewData;
            }
            private set
            {
                this._IsNewData = value;
            }
        }

        public void UpdateRedundanceData()
        {
            // PY is recomputed from Name on every call, which by itself also sets IsChange.
            this.PY = Comm.Config.GetPY(this.Name);
            // An ID of 0 or less counts as unset and skips the lookup. A null from OpenOne leaves
            // the existing copied fields untouched.
            if (this.R_MeterialTypeID > 0)
            {
                Stock_MeterialType type = Stock_MeterialTypeOP.OpenOne(this.R_MeterialTypeID);
                if (type != null)
                {
                    this.R_MeterialTypeName = type.TypeName;
                    this.R_MeterialTypePY = type.PY;
                    this.R_MeterialTypeCode = type.Code;
                }
            }
            if (this.FactoryID > 0)
            {
                Stock_MeterialFactory factory = Stock_MeterialFactoryOP.OpenOne(this.FactoryID);
                if (factory != null)
                {
                    this.R_FactoryName = factory.Name;
                    this.R_FactoryCode = factory.Code;
                    this.R_FactoryPY = factory.PY;
                }
            }
            // This block runs last, so a found material overwrites the type name, code, PY and
            // R_MeterialTypeID that the type block just set. Example: R_MeterialTypeID is 3 and
            // material.TypeID is 5, so the values read for type 3 are replaced with the material's
            // and R_MeterialTypeID becomes 5.
            if (this.MeterialID > 0)
            {
                Stock_Meterial material = Stock_MeterialOP.OpenOne(this.MeterialID);
                if (material != null)
                {
                    this.R_IsTurnOverMeterial = material.IsTurnOverMeterial;
                    this.R_MeterialCode = material.Code;
                    this.R_MeterialName = material.Name;
                    this.R_MeterialTypeCode = material.R_MeterialTypeCode;
                    this.R_MeterialTypeID = material.TypeID;
                    this.R_MeterialTypeName = material.R_MeterialTypeName;
                    this.R_MeterialUnit = material.Unit;
                    this.R_MeterialPY = material.PY;
                    this.R_MeterialTypePY = material.R_MeterialTypePY;
                }
            }
        }

        private static string SqlText(string value)
        {
            // Doubles each single quote so the text stays inside its quoted SQL literal. Null
            // passes through as null, which string concatenation then turns into an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        public void UpdateRedundanceDataToTable()
        {
            // Six UPDATE statements are joined, each with a leading space, into one batch that
            // runs in a single ExecCommand call.
            string CommandText = "";
            // This table stores the breed's PY and name as R_BreedPY and R_BreedName and the
            // factory ID as R_FactoryID. The numeric IDs are inserted with ToString().
            CommandText = CommandText + " Update Stock_ProvideMeterialBreed set R_BreedPY='" + SqlText(this.PY) + "', R_FactoryID='" + this.FactoryID.ToString() + "',R_FactoryCode='" + SqlText(this.R_FactoryCode) + "',R_FactoryName='" + SqlText(this.R_FactoryName) + "',R_BreedName='" + SqlText(this.Name) + "' where MeterialBreedID=" + this.MeterialBreedID.ToString();
            CommandText = CommandText + " Update Stock_InputDetail set FactoryID='" + this.FactoryID.ToString() + "',R_FactoryName='" + SqlText(this.R_FactoryName) + "',R_BreedName='" + SqlText(this.Name) + "',R_FactoryCode='" + SqlText(this.R_FactoryCode) + "' where MeterialBreedID=" + this.MeterialBreedID.ToString();
            CommandText = CommandText + " Update Stock_ExitInputDetail set FactoryID='" + this.FactoryID.ToString() + "',R_FactoryName='" + SqlText(this.R_FactoryName) + "',R_BreedName='" + SqlText(this.Name) + "',R_FactoryCode='" + SqlText(this.R_FactoryCode) + "' where MeterialBreedID=" + this.MeterialBreedID.ToString();
            CommandText = CommandText + " Update Stock_OutDetail set FactoryID='" + this.FactoryID.ToString() + "',R_FactoryName='" + SqlText(this.R_FactoryName) + "',R_BreedName='" + SqlText(this.Name) + "',R_FactoryCode='" + SqlText(this.R_FactoryCode) + "' where MeterialBreedID=" + this.MeterialBreedID.ToString();
            // Stock_ExitOutDetail names its columns differently from the other detail tables: the
            // factory goes into R_FactoryID and rows are matched on R_BreedID.
            CommandText = CommandText + " Update Stock_ExitOutDetail set R_FactoryID='" + this.FactoryID.ToString() + "',R_FactoryName='" + SqlText(this.R_FactoryName) + "',R_BreedName='" + SqlText(this.Name) + "',R_FactoryCode='" + SqlText(this.R_FactoryCode) + "' where R_BreedID=" + this.MeterialBreedID.ToString();
            CommandText = CommandText + " Update Stock_ExchageDetail set FactoryID='" + this.FactoryID.ToString() + "',R_FactoryName='" + SqlText(this.R_FactoryName) + "',R_BreedName='" + SqlText(this.Name) + "',R_FactoryCode='" + SqlText(this.R_FactoryCode) + "' where MeterialBreedID=" + this.MeterialBreedID.ToString();
            // Opens a connection from the configured application connection string and executes
            // the whole batch through DBHelper.
            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), CommandText);
        }

    }
}
