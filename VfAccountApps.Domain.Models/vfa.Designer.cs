[assembly: global::System.Data.Objects.DataClasses.EdmSchemaAttribute()]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("vfaModel", "budget_info_ibfk_1", "sap_info", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(VfAccountApps.Domain.Models.sap_info), "budget_info", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(VfAccountApps.Domain.Models.budget_info), true)]

namespace VfAccountApps.Domain.Models
{
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="vfaModel", Name="budget_info")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class budget_info : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new budget_info object.
        /// </summary>
        /// <param name="budget_info_id">Initial value of the budget_info_id property.</param>
        /// <param name="sap_info_id">Initial value of the sap_info_id property.</param>
        /// <param name="date">Initial value of the date property.</param>
        /// <param name="unit">Initial value of the unit property.</param>
        /// <param name="reference_no">Initial value of the reference_no property.</param>
        /// <param name="section">Initial value of the section property.</param>
        /// <param name="description">Initial value of the description property.</param>
        /// <param name="expense_amount">Initial value of the expense_amount property.</param>
        /// <param name="budgeted_amount">Initial value of the budgeted_amount property.</param>
        /// <param name="entry_date">Initial value of the entry_date property.</param>
        public static budget_info Createbudget_info(global::System.Int32 budget_info_id, global::System.Int32 sap_info_id, global::System.DateTime date, global::System.String unit, global::System.String reference_no, global::System.String section, global::System.String description, global::System.Int32 expense_amount, global::System.Int32 budgeted_amount, global::System.DateTime entry_date)
        {
            budget_info budget_info = new budget_info();
            budget_info.budget_info_id = budget_info_id;
            budget_info.sap_info_id = sap_info_id;
            budget_info.date = date;
            budget_info.unit = unit;
            budget_info.reference_no = reference_no;
            budget_info.section = section;
            budget_info.description = description;
            budget_info.expense_amount = expense_amount;
            budget_info.budgeted_amount = budgeted_amount;
            budget_info.entry_date = entry_date;
            return budget_info;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 budget_info_id
        {
            get
            {
                return _budget_info_id;
            }
            set
            {
                if (_budget_info_id != value)
                {
                    ReportPropertyChanging("budget_info_id");
                    _budget_info_id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("budget_info_id");
                }
            }
        }
        private global::System.Int32 _budget_info_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 sap_info_id
        {
            get
            {
                return _sap_info_id;
            }
            set
            {
                ReportPropertyChanging("sap_info_id");
                _sap_info_id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("sap_info_id");
            }
        }
        private global::System.Int32 _sap_info_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime date
        {
            get
            {
                return _date;
            }
            set
            {
                ReportPropertyChanging("date");
                _date = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("date");
            }
        }
        private global::System.DateTime _date;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String unit
        {
            get
            {
                return _unit;
            }
            set
            {
                ReportPropertyChanging("unit");
                _unit = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("unit");
            }
        }
        private global::System.String _unit;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String reference_no
        {
            get
            {
                return _reference_no;
            }
            set
            {
                ReportPropertyChanging("reference_no");
                _reference_no = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("reference_no");
            }
        }
        private global::System.String _reference_no;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String section
        {
            get
            {
                return _section;
            }
            set
            {
                ReportPropertyChanging("section");
                _section = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("section");
            }
        }
        private global::System.String _section;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String description
        {
            get
            {
                return _description;
            }
            set
            {
                ReportPropertyChanging("description");
                _description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("description");
            }
        }
        private global::System.String _description;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 expense_amount
        {
            get
            {
                return _expense_amount;
            }
            set
            {
                ReportPropertyChanging("expense_amount");
                _expense_amount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("expense_amount");
            }
        }
        private global::System.Int32 _expense_amount;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 budgeted_amount
        {
            get
            {
                return _budgeted_amount;
            }
            set
            {
                ReportPropertyChanging("budgeted_amount");
                _budgeted_amount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("budgeted_amount");
            }
        }
        private global::System.Int32 _budgeted_amount;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String remark
        {
            get
            {
                return _remark;
            }
            set
            {
                ReportPropertyChanging("remark");
                _remark = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("remark");
            }
        }
        private global::System.String _remark;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime entry_date
        {
            get
            {
                return _entry_date;
            }
            set
            {
                ReportPropertyChanging("entry_date");
                _entry_date = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("entry_date");
            }
        }
        private global::System.DateTime _entry_date;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("vfaModel", "budget_info_ibfk_1", "sap_info")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public sap_info sap_info
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sap_info>("vfaModel.budget_info_ibfk_1", "sap_info").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sap_info>("vfaModel.budget_info_ibfk_1", "sap_info").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<sap_info> sap_infoReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sap_info>("vfaModel.budget_info_ibfk_1", "sap_info");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sap_info>("vfaModel.budget_info_ibfk_1", "sap_info", value);
                }
            }
        }

        #endregion

    }

    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="vfaModel", Name="sap_info")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class sap_info : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new sap_info object.
        /// </summary>
        /// <param name="sap_info_id">Initial value of the sap_info_id property.</param>
        /// <param name="account_sap">Initial value of the account_sap property.</param>
        /// <param name="sap_description">Initial value of the sap_description property.</param>
        public static sap_info Createsap_info(global::System.Int32 sap_info_id, global::System.Int32 account_sap, global::System.String sap_description)
        {
            sap_info sap_info = new sap_info();
            sap_info.sap_info_id = sap_info_id;
            sap_info.account_sap = account_sap;
            sap_info.sap_description = sap_description;
            return sap_info;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 sap_info_id
        {
            get
            {
                return _sap_info_id;
            }
            set
            {
                if (_sap_info_id != value)
                {
                    ReportPropertyChanging("sap_info_id");
                    _sap_info_id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("sap_info_id");
                }
            }
        }
        private global::System.Int32 _sap_info_id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 account_sap
        {
            get
            {
                return _account_sap;
            }
            set
            {
                ReportPropertyChanging("account_sap");
                _account_sap = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("account_sap");
            }
        }
        private global::System.Int32 _account_sap;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String sap_description
        {
            get
            {
                return _sap_description;
            }
            set
            {
                ReportPropertyChanging("sap_description");
                _sap_description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("sap_description");
            }
        }
        private global::System.String _sap_description;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("vfaModel", "budget_info_ibfk_1", "budget_info")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<budget_info> budget_info
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<budget_info>("vfaModel.budget_info_ibfk_1", "budget_info");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<budget_info>("vfaModel.budget_info_ibfk_1", "budget_info", value);
                }
            }
        }

        #endregion

    }
}
