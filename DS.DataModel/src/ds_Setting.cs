/*
 * Defines an Entity Framework entity for a setting record with an integer Id, a string Name and a
 * string Value, all three marked as parts of the entity key. Each setter ignores an unchanged
 * value and otherwise wraps the write in change notifications, so the owning context can track the
 * edit. The factory method fills a new instance through those same setters.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
namespace DS.DataModel
{
    #region Entities
    
    [EdmEntityTypeAttribute(NamespaceName="DiamondShopModel", Name="ds_Setting")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ds_Setting : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new ds_Setting object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="value">Initial value of the Value property.</param>
        public static ds_Setting Createds_Setting(global::System.Int32 id, global::System.String name, global::System.String value)
        {
            // Assigning through the properties rather than the fields means a null name or value
            // is rejected here, just as it would be on any later set.
            ds_Setting ds_Setting = new ds_Setting();
            ds_Setting.Id = id;
            ds_Setting.Name = name;
            ds_Setting.Value = value;
            return ds_Setting;
        }

        #endregion

        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // An equal value returns early, so no change is reported; string comparison is by
                // content, so the same text assigned again is a no-op.
                if (_Id != value)
                {
                    // Changing is reported before the field is written and Changed after it, so
                    // the tracker sees both the old and the new value.
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name != value)
                {
                    ReportPropertyChanging("Name");
                    // Passing false declares the value non-nullable, so a null name raises an
                    // exception instead of being stored.
                    _Name = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Name");
                }
            }
        }
        private global::System.String _Name;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Value
        {
            get
            {
                return _Value;
            }
            set
            {
                if (_Value != value)
                {
                    ReportPropertyChanging("Value");
                    // Value follows the same non-null rule as Name.
                    _Value = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Value");
                }
            }
        }
        private global::System.String _Value;

        #endregion

    }

    #endregion

    
}
