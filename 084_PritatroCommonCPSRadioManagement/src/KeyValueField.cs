/*
 * Shows key values from the key matrix as text, hiding invalid ones. The Text getter checks the
 * stored string against the validity rule for the field's key type and returns "∅" when it fails.
 * The setter writes straight through to the node. Compare operations use the same shown text.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using CommonUtility;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class KeyValueField : StringField
    {
        /// <summary>
        /// Fixed at construction; it selects which validity rule the getter applies.
        /// </summary>
        private readonly MatrixKeyType KeyType;

        public KeyValueField(IStrField node, MatrixKeyType keyType)
            : base(node)
        {
            this.KeyType = keyType;
        }

        public override string Text
        {
            get
            {
                bool isValid = true;
                // Key types without a case here keep isValid true, so their raw text is always
                // shown.
                switch (this.KeyType)
                {
                    case MatrixKeyType.OTAP:
                        isValid = PcrKeyCommonUtil.IsOTAPAuthorizationKeyValueValid(base.Text);
                        break;
                    case MatrixKeyType.Privacy:
                        isValid = PcrKeyCommonUtil.IsPrivacyKeyValueValid(base.Text);
                        break;
                    case MatrixKeyType.RAS:
                        isValid = PcrKeyCommonUtil.IsRASKeyValueValid(base.Text);
                        break;
                    case MatrixKeyType.Symmetric:
                        isValid = PcrKeyCommonUtil.IsSymmetricKeyValueValid(base.Text);
                        break;
                }

                if (!isValid)
                {
                    return "∅";
                }
                else
                {
                    return base.Text;
                }
            }
            set
            {
                // Values are stored without validation; only reading masks an invalid value.
                base.Text = value;
            }
        }

        public override string ValueForCompare
        {
            get
            {
                // Two invalid keys both compare as "∅", so they count as equal even when the
                // stored strings differ.
                return this.Text;
            }
        }
    }
}
