using System;
using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.Core  {
    internal class GetAvaiableSetNameVisitor : Visitor {
        IList<string> _lstSetNames ; 

        internal GetAvaiableSetNameVisitor( IList<string> setNameList ) {
            _lstSetNames = setNameList  ;

        }

        /// <summary>
        /// Adds the name of each set with at least one row, once only, even when several sets share
        /// a name.
        /// </summary>
        public override void VisitRecSet(IRecSet set) {
            // Can't do cardinality here because this is before CardDeterReferenceEvent .
            // Like, age<18 => different row of isAdult .
            // So this MUST returns all available set name!
            if (set.TotalNum == 0) {
                return;
            }

            if (!_lstSetNames.Contains(set.Name)) {
                _lstSetNames.Add(set.Name);
            }
        }
    }
    
      internal class MVODynamicFieldVisitor : SameOperationVisitor {
        public IList<IField> Result = new List<IField>() ; 
        
        /// <summary>
        /// Nodes that are not fields are skipped; every field with IsMVODynamic set is appended to
        /// Result.
        /// </summary>
        protected override void SameOperation( INode node ) {
          if ( node as IField == null ) {
            return ; 
          }
          
          var field = (node as IField) ; 
          if ( field.IsMVODynamic ) {
            Result.Add(field) ; 
          }
        }
      }
}
