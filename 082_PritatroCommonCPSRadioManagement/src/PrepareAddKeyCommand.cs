/*
 * Prepares and opens the add-key dialog for one matrix key type. CanExecute turns the command off
 * when the radio-central role check refuses modify access. ExecuteCmd reads the key type and an
 * optional CPS-mode flag, and stops with an error once the key count has reached its limit. It
 * then builds a context holding a new key with default values and one shared
 * AddKeyContextValidator, and passes it to the matching interaction dialog. In CPS mode, privacy,
 * RAS and symmetric defaults come from the private helpers, which read the set category's existing
 * children; otherwise PCRLocalService fills them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Policy;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using Microsoft.Practices.Prism.Commands;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PrepareAddKeyCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed(ServerAccessor.ServerActionModify))
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // This is a cast, not an "as", so a missing or wrong-typed first argument throws
            // instead of falling back to a default.
            MatrixKeyType keyType = (MatrixKeyType)paras[0];

            // ElementAtOrDefault lets callers leave out the flag. A null flag and false behave the
            // same below, because every test compares with true.
            bool? isCpsMode = paras.ElementAtOrDefault(1) as bool?;
            string exception = null;

            DelegateCommand callbackCommand = null;
            SetCategory setCategory = null;

            if (isCpsMode == true)
            {
                // In CPS mode a pre-shared key takes an exception message from paras[2] and a
                // callback from paras[3], while the set based keys take their category from
                // paras[2].
                if (keyType == MatrixKeyType.Pre_Shared_Key)
                {
                    exception = paras.ElementAtOrDefault(2) as string;

                    callbackCommand = paras.ElementAtOrDefault(3) as DelegateCommand;
                }
                else if (keyType == MatrixKeyType.Privacy_Key ||
                         keyType == MatrixKeyType.RAS_Key ||
                         keyType == MatrixKeyType.Symmetric_Key)
                {
                    // This uses the indexer, so in CPS mode these key types need a third argument;
                    // a value of another type leaves setCategory null.
                    setCategory = paras[2] as SetCategory;
                }
            }

            // A maxCount of 0 means no limit. RAS and pre-shared keys fall into the default case
            // and are never blocked here.
            int maxCount = 0;
            int currentCount = 0;

            switch (keyType)
            {
                case MatrixKeyType.Privacy_Key:
                case MatrixKeyType.Symmetric_Key:
                    maxCount = 255;
                    // The category's child count is used when a category was given; otherwise the
                    // server count is used. For example, a category with 255 children gives
                    // currentCount 255, and the check below throws.
                    currentCount = setCategory?.ChildrenCount ?? ServerAccessor.GetInstance().GetMatrixKeysCount(keyType);
                    break;
                case MatrixKeyType.OTAP_Key:
                    maxCount = 65535;
                    currentCount = ServerAccessor.GetInstance().GetMatrixKeysCount(keyType);
                    break;
                default:
                    break;
            }

            // The message is formatted with the limit. For OTAP keys with currentCount 65535, the
            // check is 65535 >= 65535, so it throws and no dialog opens.
            if (maxCount > 0 && currentCount >= maxCount)
            {
                throw new LegacyCommonException(
                    string.Format(
                        CultureInfo.CurrentCulture, Resources.RMC_AddSets_MaximumSetsAreReached, maxCount));
            }

            IInteraction interaction = InteractionFactory.GetInstance();
            // One validator instance is created and attached to whichever key is built below.
            IUIModelValidate validator = new AddKeyContextValidator();


            switch (keyType)
            {
                case MatrixKeyType.Privacy_Key:
                    {
                        AddPrivacyKeyContext context = new AddPrivacyKeyContext()
                        {
                            PrivacyKey = new PrivacyKey(),
                            ActiveSetCategory = setCategory
                        };

                        if (isCpsMode == true)
                        {
                            // In CPS mode the helper's key replaces the empty one from the
                            // initializer. Because the helper reads setCategory.Children, CPS mode
                            // needs a category. Otherwise PCRLocalService fills the existing
                            // instance.
                            context.PrivacyKey = GetDefaultPrivacyKey(setCategory);
                        }
                        else
                        {
                            PCRLocalService.GetDefaultKey(context.PrivacyKey);
                        }

                        context.PrivacyKey.Validator = validator;

                        interaction.ShowAddPrivacyKeyDialog(context);
                    }
                    break;
                case MatrixKeyType.OTAP_Key:
                    {
                        AddOTAPKeyContext context = new AddOTAPKeyContext()
                        {
                            OTAPKey = new OTAPKey()
                        };

                        // OTAP keys always take their defaults from PCRLocalService, whatever the
                        // mode, and they use no category, message or callback.
                        PCRLocalService.GetDefaultKey(context.OTAPKey);

                        context.OTAPKey.Validator = validator;

                        interaction.ShowAddOTAPKeyDialog(context);
                    }

                    break;
                case MatrixKeyType.RAS_Key:
                    {
                        AddRASKeyContext context = new AddRASKeyContext()
                        {
                            RASKey = new RASKey(),
                            ActiveSetCategory = setCategory
                        };
                        if (isCpsMode == true)
                        {
                            context.RASKey = this.GetDefaultRASKey(setCategory);
                        }
                        else
                        {
                            PCRLocalService.GetDefaultKey(context.RASKey);
                        }

                        context.RASKey.Validator = validator;

                        interaction.ShowAddRASKeyDialog(context);
                    }

                    break;
                case MatrixKeyType.Symmetric_Key:
                    {
                        AddSymmetricKeyContext context = new AddSymmetricKeyContext()
                        {
                            SymmetricKey = new SymmetricKey(),
                            ActiveSetCategory = setCategory
                        };

                        if (isCpsMode == true)
                        {
                            context.SymmetricKey = this.GetDefaultSymmetricKey(setCategory);
                        }
                        else
                        {
                            PCRLocalService.GetDefaultKey(context.SymmetricKey);
                        }

                        context.SymmetricKey.Validator = validator;

                        interaction.ShowAddSymmetricKeyDialog(context);
                    }

                    break;
                case MatrixKeyType.Pre_Shared_Key:
                    {
                        // Only the pre-shared key context carries the CPS flag, the exception
                        // message from the third argument, and the callback command from the
                        // fourth.
                        AddPreSharedKeyContext context = new AddPreSharedKeyContext()
                        {
                            ExceptionMessage = exception,
                            CpsMode = isCpsMode,
                            PreSharedKey = new PreSharedKey()
                            {
                                Validator = validator,
                            },
                            CommandToCall = callbackCommand
                        };

                        // In CPS mode the pre-shared key keeps its empty values; otherwise
                        // PCRLocalService fills them.
                        if (isCpsMode != true)
                        {
                            PCRLocalService.GetDefaultKey(context.PreSharedKey);
                        }

                        // CleanErrors runs after any defaults are filled, so it acts on the values
                        // the dialog will show.
                        context.PreSharedKey.CleanErrors();

                        interaction.ShowAddPreSharedKeyDialog(context);
                    }

                    break;
                default:
                    break;
            }

            // True is returned whenever the method gets this far, even for a key type that matches
            // no case and opens no dialog.
            return true;
        }

        /// <summary>
        /// Picks the lowest key ID from 1 to 255 not used by any existing set, with the alias
        /// prefix followed by that number. For example, IDs {1, 2, 4} give ID 3 and alias "Privacy
        /// Key3". int.Parse throws if a stored ID is not numeric.
        /// </summary>
        private PrivacyKey GetDefaultPrivacyKey(SetCategory setCategory)
        {
            const String newKeyAliasPrefix = "Privacy Key";

            IList<int> keyIDs = new List<int>();
            IList<string> keyAliases = new List<string>();

            foreach (Set set in setCategory.Children)
            {
                keyIDs.Add(int.Parse(set.PreloadFields["ENHPRI_PKEYID"].ValueForCompare));
                keyAliases.Add(set.PreloadFields["ENHPRI_PKEYALIAS"].ValueForCompare);
            }

            // Except keeps the ascending order of the range and drops used IDs, so First returns
            // the smallest free ID. If all 255 are used, First throws InvalidOperationException.
            var missingKeys = Enumerable.Range(1, 255).Except(keyIDs);

            int nextKeyID = missingKeys.First();
            string nextKeyAlias = newKeyAliasPrefix + nextKeyID.ToString();

            // Defect fix: XIT00482165-When there's a privacy key with the alias "Privacy Key255", RMC should not show Add Privacy key pop up.
            if (keyAliases.Contains(nextKeyAlias))
            {
                // For example, ID 3 may be free while another set already has the alias "Privacy
                // Key3". The alias is then left empty instead of duplicated.
                nextKeyAlias = string.Empty;
            }

            PrivacyKey privacyKey = new PrivacyKey()
                {
                    KeyID = nextKeyID,
                    Alias = nextKeyAlias
                };

            return privacyKey;
        }

        /// <summary>
        /// RAS keys get no ID, only an alias: the prefix followed by the smallest number from 1 up
        /// that no existing set uses. For example, aliases {"RAS Key1", "RAS Key2"} give "RAS
        /// Key3", and {"RAS Key2"} gives "RAS Key1".
        /// </summary>
        private RASKey GetDefaultRASKey(SetCategory setCategory)
        {
            const String newKeyAliasPrefix = "RAS Key";

            IList<string> keyAliases = new List<string>();

            foreach (Set set in setCategory.Children)
            {
                keyAliases.Add(set.PreloadFields["RASDATA_RASALIAS"].ValueForCompare);
            }

            int i = 1;

            // With no existing aliases the loop is skipped and i stays 1, which is the same result
            // the loop would give.
            if (keyAliases.Any())
            {
                for (; keyAliases.Contains(string.Format("{0}{1}", newKeyAliasPrefix, i)); i++)
                {
                    
                }
            }

            RASKey rasKey = new RASKey()
            {
                Alias = string.Format("{0}{1}", newKeyAliasPrefix, i)
            };

            return rasKey;
        }

        /// <summary>
        /// Works like GetDefaultPrivacyKey but reads the symmetric-key preload fields. For example,
        /// IDs {2, 3} give ID 1 and alias "Symmetric Key1", and the alias is emptied if another set
        /// already uses that name.
        /// </summary>
        private SymmetricKey GetDefaultSymmetricKey(SetCategory setCategory)
        {
            const String newKeyAliasPrefix = "Symmetric Key";

            IList<int> keyIDs = new List<int>();
            IList<string> keyAliases = new List<string>();

            foreach (Set set in setCategory.Children)
            {
                keyIDs.Add(int.Parse(set.PreloadFields["AESPRI_PKEYID"].ValueForCompare));
                keyAliases.Add(set.PreloadFields["AESPRI_PKEYALIAS"].ValueForCompare);
            }

            var missingKeys = Enumerable.Range(1, 255).Except(keyIDs);

            int nextKeyID = missingKeys.First();
            string nextKeyAlias = newKeyAliasPrefix + nextKeyID.ToString();

            // Defect fix: XIT00482165-When there's a symmetric key with the alias "Symmetric Key255", RMC should not show Add Symmetric key pop up.
            if (keyAliases.Contains(nextKeyAlias))
            {
                nextKeyAlias = string.Empty;
            }

            SymmetricKey symmetricKey = new SymmetricKey()
            {
                KeyID = nextKeyID,
                Alias = nextKeyAlias
            };

            return symmetricKey;
        }
    }
}
