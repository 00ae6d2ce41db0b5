using System;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;
using BL.Core.Service;
using BL.Compile.Interface.CPVisitors;
using BL.Compile.Interface;
using BL.Compile.Metadata;
using BL.Compile.Definitions;
using BL.Compile.Core.Ish.Layouts;

using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Service
{
    static class VirtualCPNodeCreator
    {
        /// <summary>
        /// Create a cp set for def record and recs.
        /// If set is already existed, break;
        /// </summary>
        /// <param name="set">cp set</param>
        /// <param name="parent">bl parent for recset or bl def record</param>
        internal static IRecSet CreateSetForDefRecAndRecs( Set set, IRecSet parent )
        {
            // The lookup goes through the definition record, so an existing child of that name is
            // found even before any records hold it.
            IRecSet recset = ( parent as IRecSetInternal ).DefRecord.GetChild( set.Name ) as IRecSet;
            //if there is block named iSetName in the document, can not use it
            if( recset != null )
            {
                // A virtual set must not reuse a name already in the definition; a non-virtual set
                // with the same name is reused as it stands.
                if( set.IsVirtual )
                {
                    throw new LegacyCommonException( Pritatro.Common.LegacyCustomException.CommonErrorCode.RecordSetExist, $"The set has already existed in the parent! {set.Name}" ); //$NON-NLS-1$
                }
                return recset;
            }

            // New virtual sets start empty and accept up to 5000 records.
            recset = ElementFactorySingleton.Factory.CreateRecSet( set.Name, 0, 5000 );
            recset.RecSetType = SetType.VirtualCP;
            // Adds the set to the definition structure and to every existing record, so the
            // structure and the data stay aligned.
            parent.AddNodeToStructureAndRecords( recset );

            Loger.Debug( "Add virtual CP Set: " + recset.FullName );

            return recset;
        }

        /// <summary>
        /// Create a cp field for def record and recs.
        /// If field is already existed, break;
        /// </summary>
        /// <param name="field">cp field</param>
        /// <param name="parent">bl parent for recset or bl def record</param>
        internal static void CreateFieldForDefRecAndRecs( CPField field, IRecSet parent )
        {
            //if field is already existed, break
            if( ( parent as IRecSetInternal ).DefRecord.GetChild( field.Name ) != null )
            {
                Loger.Debug( "virtual cp field " + field.Name + " exist in the document" ); //$NON-NLS-1$ //$NON-NLS-2$
                return;
            }

            // The field type decides which factory field kind is created; any type not listed here
            // throws before the parent is touched.
            string fieldNameInBL = string.Empty;
            if( VirtualCPFieldType.Boolean == field.FieldType )
            {
                fieldNameInBL = "BoolField";
            }
            else if( VirtualCPFieldType.Integer == field.FieldType )
            {
                fieldNameInBL = "IntegerField";
            }
            else if( VirtualCPFieldType.String == field.FieldType )
            {
                fieldNameInBL = "StringField";
            }
            else if( VirtualCPFieldType.Reference == field.FieldType )
            {
                fieldNameInBL = "ReferField";
            }
            else
            {
                // Throws before anything is added, so the parent is unchanged for an unsupported
                // type.
                throw new ArgumentException( string.Format( CultureInfo.InvariantCulture, "invalid field type for virtual cp field: {0}", field?.FieldType ) ); //$NON-NLS-1$
            }

            IField blf = ElementFactorySingleton.Factory.CreateField( fieldNameInBL, field.Name );

            // The default is set before the field joins the parent, so records that get the field
            // can see it.
            SetVirtualFieldDefValue( blf, field.DefaultValue );

            parent.AddNodeToStructureAndRecords( blf );

            Loger.Debug( "Add virtual CP Field: " + blf.FullName );
        }

        /// <summary>
        /// Parses the text with the invariant culture; a string that does not parse as the field's
        /// type throws a format exception. Field kinds not matched here keep their default
        /// unchanged.
        /// </summary>
        private static void SetVirtualFieldDefValue( IField blF, string strValue )
        {
            // Fields are tested in the order bool, integer, decimal, string, and the first match
            // wins.
            IBoolField bol = blF as IBoolField;
            if( bol != null )
            {
                bool tmpValue = Convert.ToBoolean( strValue, CultureInfo.InvariantCulture );

                bol.Default = tmpValue;

                return;
            }

            IIntegerField itg = blF as IIntegerField;
            if( itg != null )
            {
                int tmpValue = Convert.ToInt32( strValue, CultureInfo.InvariantCulture );

                itg.Default = tmpValue;

                return;
            }

            IDecimalField dec = blF as IDecimalField;
            if( dec != null )
            {
                decimal tmpValue = Convert.ToDecimal( strValue, CultureInfo.InvariantCulture );

                dec.Default = tmpValue;

                return;
            }

            IStrField str = blF as IStrField;
            if( str != null )
            {
                str.Default = strValue;

                return;
            }
        }

        /// <summary>
        /// Same parsing rules as for defaults, plus reference fields; a field of any other kind is
        /// left unchanged.
        /// </summary>
        internal static void SetVirtualFieldValue( IField blF, string strValue )
        {
            IBoolField bol = blF as IBoolField;
            if( bol != null )
            {
                bool tmpValue = Convert.ToBoolean( strValue, CultureInfo.InvariantCulture );

                bol.SetFieldValue( tmpValue );

                return;
            }

            IIntegerField itg = blF as IIntegerField;
            if( itg != null )
            {
                int tmpValue = Convert.ToInt32( strValue, CultureInfo.InvariantCulture );

                itg.SetFieldValue( tmpValue );

                return;
            }

            IDecimalField dec = blF as IDecimalField;
            if( dec != null )
            {
                decimal tmpValue = Convert.ToDecimal( strValue, CultureInfo.InvariantCulture );

                dec.SetFieldValue( tmpValue );

                return;
            }

            IStrField str = blF as IStrField;
            if( str != null )
            {
                str.SetFieldValue( strValue );
                return;
            }

            IRefField refF = blF as IRefField;
            if( refF != null )
            {
                SetVirtualFieldValueRefField( strValue, refF );
                return;
            }
        }

        /// <summary>
        /// The value is first tried as a choice text; if it is not a known choice, it is read as a
        /// zero-based index into the referenced set. For example, "2" picks the third record's
        /// UUID.
        /// </summary>
        private static void SetVirtualFieldValueRefField( string strValue, IRefField refField )
        {
            int choiceNotFoundValue = refField.PrependKeyValueList.FindCPValueByStringValue( strValue );
			
			if( choiceNotFoundValue != BlElementsConst.ChoiceNotFound.Value )
			{
				refField.Value = strValue;
			}
			else
			{
				// A text that is neither a known choice nor an integer throws a format exception
				// here.
				int index = Convert.ToInt32( strValue, CultureInfo.InvariantCulture );

				IRecSet tmpRS = refField.GetRecSetByAbsOrRelPath( refField.RecSetPath );
				if( tmpRS != null )
				{
					// Negative indexes are not rejected by this check.
					if( tmpRS.Count() > index )
					{
						refField.Value = tmpRS[index].UUID;
					}
					else
					{
						throw new ArgumentException( string.Format( CultureInfo.InvariantCulture, "out of range for refer field: {0}", refField?.FullName ) );
					}
				}
				else
				{
					throw new ArgumentNullException( nameof( refField ), string.Format( CultureInfo.InvariantCulture, "invalid recset path: {0}", refField?.FullName ) ); //$NON-NLS-1$
				}
			}
        }

        /// <summary>
        /// Remove a cp set on bl def record and set records.
        /// If set not found, break;
        /// </summary>
        /// <param name="name">cp set name</param>
        /// <param name="recset">bl parent of the name</param>

        internal static void RemoveSetForDefRecAndRecs( string name, IRecSet recset )
        {
            // Removing an absent set is a no-op, so repeated removal is allowed.
            if( !recset.IsNodeInStructure( name ) )
            {
                Loger.Debug( "try to Remove no-exist virtual CP SET: " + name + " on " + recset.FullName ); //$NON-NLS-1$ //$NON-NLS-2$
                return;
            }

            Loger.Debug( "Remove virtual CP SET: " + name + " on " + recset.FullName ); //$NON-NLS-1$ //$NON-NLS-2$
            recset.RemoveNodeFromStructureAndRecords( name );
        }

        /// <summary>
        /// Remove a cp field on bl def record and set records.
        /// If field not found, break;
        /// </summary>
        /// <param name="name">field name</param>
        /// <param name="parent">bl parent of the name</param>
        internal static void RemoveFieldForDefRecAndRecs( string name, IRecSet parent )
        {
            //if field is not hold, break
            if( !parent.IsNodeInStructure( name ) )
            {
                Loger.Debug( "Try to remove non-exist fields: " + name ); //$NON-NLS-1$
                return;
            }

            Loger.Debug( "Remove virtual CP Field: " + name + " on " + parent.FullName ); //$NON-NLS-1$ //$NON-NLS-2$
            parent.RemoveNodeFromStructureAndRecords( name );
        }

        /// <summary>
        /// Remove a bl recset records which mapped from a cp set.
        /// If recset not found, break;
        /// </summary>
        /// <param name="name">bl recset name</param>
        /// <param name="rec">bl parent of the name</param>
        internal static void RemoveSetRecords( string name, IRecord rec )
        {
            // Only the records are cleared; the set stays in the structure. An unknown name throws
            // instead of being ignored.
            IRecSet recset = rec.GetRecSetFromSelf( name );
            if( recset != null )
            {
                Loger.Debug( "Remove CP SET Records: " + name + " on " + rec.FullName ); //$NON-NLS-1$ //$NON-NLS-2$
                  ClearRecSet( recset );
            }
            else
            {
                throw new ArgumentNullException( nameof( name ), string.Format( CultureInfo.InvariantCulture, "invalid set name: {0}", name ) ); //$NON-NLS-1$
            }
        }

        private static void ClearRecSet( IRecSet rs )
        {
            rs.DelAllRecords();
        }
    }
}
