using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Search Reportor
    /// </summary>
    public class RFSearchReportor : IDisposable
    {
        /// <summary>
        /// Created lazily and without a lock, so GetInstance must not be called from two threads at
        /// once.
        /// </summary>
        private static RFSearchReportor _singletonInstance;
        private RFGuiFieldNameAndValueVisitor _fieldVisitor;

        /// <summary>
        /// Constructor
        /// </summary>
        private RFSearchReportor()
        {
        }

        /// <summary>
        /// Gets the instance of the <see cref="RFSearchReportor"/> class.
        /// </summary>
        public static RFSearchReportor GetInstance()
        {
            if (_singletonInstance == null)
            {
                _singletonInstance = new RFSearchReportor();
            }

            return _singletonInstance;
        }

        /// <summary>
        /// Implement the function of IDisposable. 
        /// Must call this function to release the resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implement the function of IDisposable.
        /// Check to see if Dispose(bool) has already been called.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Implement the function of IDisposable, release all resources
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed && disposing)
            {
                //Dispose the resources; That is Managed resources such as the FieldVisitor
                DisposeVisitor();
            }
            disposed = true;
        }

        private void DisposeVisitor()
        {
            if (_fieldVisitor != null)
            {
                _fieldVisitor.Dispose();
                _fieldVisitor = null;
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~RFSearchReportor()
        {
            // Called with false from the finalizer, so the visitor is left alone.
            Dispose(false);
        }

        /// <summary>
        /// Batch query work. 
        /// </summary>
        /// <param name="context"></param>
        public void BatchSearchField(RFSearchSummariesContext context)
        {
            (context.RFSearchResults.SourceCollection as IList).Clear();

            // A new visitor is made for every search, so results from earlier searches never carry
            // over.
            _fieldVisitor = new RFGuiFieldNameAndValueVisitor(context.SearchOption, context.MatchWholeWord);
            if (context.TargetNode is Configuration)
            {
                // The keyword is passed as the visitor context and must be a string.
                context.TargetNode.Accept(_fieldVisitor, context.SearchKeywords);

                var config = context.TargetNode as Configuration;
                foreach (var setCategory in config.TopSetCategories)
                {
                    // After a whole-configuration search, field instances of sets outside the
                    // active top category are cleared.
                    if (setCategory != config.ActiveSetCategory)
                    {
                        foreach (var set in setCategory.Sets)
                        {
                            set.ClearFields();
                        }
                    }
                }
            }
            else if (context.TargetNode is Set)
            {
                var currentSet = context.TargetNode as Set;
                // A nested set is searched from its top-level set, so results cover the whole top
                // set.
                if (!ConfigEditorUtility.IsTopLevel(currentSet))
                {
                    currentSet = ConfigEditorUtility.GetTopLevelSet(currentSet);
                }
                currentSet.Accept(_fieldVisitor, context.SearchKeywords);
            }

            // Any other target node type visits nothing and posts an empty result.
            PostToGuiSummaryContext(context, _fieldVisitor.SearchResultList);
        }

        /// <summary>
        /// Send search result list back to GUI.
        /// </summary>
        /// <param name="guiSummariesContext"></param>
        /// <param name="sourceResultItemList"></param>
        private void PostToGuiSummaryContext(RFSearchSummariesContext guiSummariesContext,
            IList<RFSearchResultItem> sourceResultItemList = null)
        {
            // The GUI list was cleared at the start, so an empty result leaves it empty.
            if (sourceResultItemList != null && sourceResultItemList.Any())
            {
                // populate search result list to observable list.
                var sourceElems = guiSummariesContext.RFSearchResults.SourceCollection as ObservableCollectionMT<RFSearchResultItem>;
                sourceElems.AddRange(sourceResultItemList);
            }
        }
    }
}
