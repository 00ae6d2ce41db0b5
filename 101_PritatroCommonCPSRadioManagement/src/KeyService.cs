using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Class KeyService
    /// </summary>
    internal abstract class KeyService : ServiceBase, IKeyService
    {
        #region Constructors

        /// <summary>
        /// Constructor of Key Service
        /// </summary>
        /// <param name="serverAccessor">Object of <see cref="IServerAccessor"/></param>
        /// <param name="pcrValidationService">Object of <see cref="IPcrValidationService"/></param>
        protected KeyService(IServerAccessor serverAccessor, IPcrValidationService pcrValidationService)
            : base(serverAccessor, pcrValidationService)
        {
        }

        #endregion

        #region Methods

        #region IKeyService

        /// <summary>
        /// Deletes a Matrix Key from the current configuration. 
        /// </summary>
        /// <param name="batchJobContainerUuid">BatchJobUUID as a context in which a method is executed.</param>
        /// <param name="keyRecord">Matrix Key that is to be found and deleted</param>
        /// <returns>True: Delete Successfully,False:Delete Unsuccessfully.  It is assumed that the item to be Deleted can be found.  (The 'not successful' can be ignored.)</returns>
        public virtual bool DeleteMatrixKey(Guid batchJobContainerUuid, MatrixKey keyRecord)
        {
            // This is the only member implemented in the base class, so every key type deletes by
            // passing the request straight to the server accessor, with no checks of its own,
            // unless a derived service overrides it. The result is whatever the server reports.
            return this.ServerAccessor.DeleteMatrixKey(batchJobContainerUuid, keyRecord);
        }

        /// <summary>
        /// Lists the Matrix Keys of the given type on the current configuration.
        /// The listing has a row limit of 256.
        /// </summary>
        /// <param name="keyType"> The Matrix Key Type</param>
        /// <returns> A list of keys</returns>
        public abstract IList<MatrixKey> ListMatrixKeys(MatrixKeyType keyType);

        /// <summary>
        /// Adds a Matrix Key to the current configuration.
        /// </summary>
        /// <param name="temp"> The Matrix Key.</param>
        /// <returns> The added key</returns>
        public abstract MatrixKey AddMatrixKey(MatrixKey temp);

        /// <summary>
        /// Updates a Matrix Key on the current configuration.
        /// </summary>
        /// <param name="oldKey">The Old Matrix Key</param>
        /// <param name="newKey">The Edited Matrix Key</param>
        /// <param name="editedFieldNames">Updated field list</param>
        /// <param name="error">error from this operation, or null if no error</param>
        /// <returns> The updated key</returns>
        public abstract MatrixKey UpdateMatrixKey(MatrixKey oldKey, MatrixKey newKey, List<string> editedFieldNames, out CommonException error);

        /// <summary>
        /// Fills the given key with default values.
        /// </summary>
        /// <param name="key">The key to fill.</param>
        /// <returns>The key with its default values.</returns>
        public abstract KeyBase GetDefaultKey(KeyBase key);

        #endregion //IKeyService

        #endregion //Methods
    }
}
