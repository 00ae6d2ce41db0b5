/*
 * Looks up ASK protected field maps for the ASTRO product line from a process-wide cache. Instance
 * hands out an accessor only for ASTRO25 or IP100S, and maps both to ASTRO25. The first call to
 * GetFieldMap or GetASKProectedSet fills the static cache under a shared lock: it reads the common
 * field map document, then the product-line one. Later calls, from any instance, only read that
 * cache. GetFieldMap finds the set by name, then the field map inside it by CPS field name.
 */
using BL.RFHooksInterfaces;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.Generic;
using System.Linq;

namespace BL.Constructor.Attribute {
    public class ASTROASKProtectedFieldsAccessor {
        private readonly IRFHandlerFactory _rfHandlerFactory;
        private readonly PACType _curPac;

        public ASTROASKProtectedFieldsAccessor(PACType pacType, IRFHandlerFactory rfHandlerFactory) {
            this._curPac = pacType;
            this._rfHandlerFactory = rfHandlerFactory;
        }

        /// <summary>
        /// Runs once, under lockObj, from the lookup methods. Common sets are added first and a set
        /// name is never replaced, so when both documents define the same set the common one is
        /// kept. A document that could not be loaded comes back null and is skipped.
        /// </summary>
        private void IntiCache() {
            ProtectedFieldsCache = new Dictionary<PACType, Dictionary<string, ASTROASKProectedSet>>();
            ProtectedFieldsCache.Add(_curPac, new Dictionary<string, ASTROASKProectedSet>());
            ASTROASKProectedFieldDoc commonProtectFieldDoc =
                ASTROASKProectedFieldDoc.GetASKProectedFields(_curPac, _rfHandlerFactory, true);
            if (commonProtectFieldDoc != null) {
                foreach (var item in commonProtectFieldDoc.SetList) {
                    string setName = item.SetName;
                    if (!ProtectedFieldsCache[_curPac].ContainsKey(setName))
                        ProtectedFieldsCache[_curPac].Add(setName, item);
                }
            }
            ASTROASKProectedFieldDoc protectFieldDoc = ASTROASKProectedFieldDoc.GetASKProectedFields(_curPac, _rfHandlerFactory, false);
            if (protectFieldDoc != null) {
                foreach (var item in protectFieldDoc.SetList) {
                    string setName = item.SetName;
                    if (!ProtectedFieldsCache[_curPac].ContainsKey(setName)) ProtectedFieldsCache[_curPac].Add(setName, item);
                }
            }
        }

        /// <summary>
        /// Shared by every instance. It is filled only for the _curPac of the instance that first
        /// triggered IntiCache, so any other product line finds no entry and gets null.
        /// </summary>
        private static Dictionary<PACType, Dictionary<string, ASTROASKProectedSet>> ProtectedFieldsCache = null;
        private static readonly object lockObj = new object();

        public static ASTROASKProtectedFieldsAccessor Instance(PACType pacType, IRFHandlerFactory rfHandlerFactory) {
            // IP100S shares the ASTRO25 maps. Any other product line gets null, so callers must
            // check the result.
            return (pacType == PACType.ASTRO25 || pacType == PACType.IP100S) ?
                new ASTROASKProtectedFieldsAccessor(PACType.ASTRO25, rfHandlerFactory) : null;
        }

        private ASTROASKProectedSet GetASKProectedSet(string setName) {
            lock (lockObj) {
                //Cache ASK protected field map
                if (ProtectedFieldsCache == null) IntiCache();
                if (ProtectedFieldsCache.ContainsKey(_curPac) &&
                    ProtectedFieldsCache[_curPac].ContainsKey(setName)) {
                    return ProtectedFieldsCache[_curPac][setName];
                }

                return null;
            }
        }

        /// <summary>
        /// Get the field map by recset name and CPS field name
        /// </summary>
        /// <param name="setName"> recset name</param>
        /// <param name="fieldUITag">CPS field name</param>
        /// <returns>target field map</returns>
        public FieldMap GetFieldMap(string setName, string fieldUITag) {
            // GetASKProectedSet takes lockObj again. C# locks are reentrant, so the nested lock on
            // the same thread does not block.
            lock (lockObj) {
                //Cache ASK protected field map
                if (ProtectedFieldsCache == null) IntiCache();
                var target = GetASKProectedSet(setName);
                FieldMap fieldMap = null;
                if (target != null) {
                    // Null when the set is unknown. Otherwise it is the first map whose
                    // CPSFieldName equals fieldUITag exactly, or null when none does.
                    fieldMap =
                        target.FieldMapList.FirstOrDefault(n => n.CPSFieldName == fieldUITag);
                }

                return fieldMap;
            }
        }
    }
}
