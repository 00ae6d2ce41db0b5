/*
 * Both Pack and UnPack are empty, so the field's value and CP value stay as they are.
 */
using BL.Core.Interface;

namespace BL.Compile.Interface.Converters
{
    public class CPByteArrayConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
        }

        public override void UnPack(IField dlField)
        {
        }
    }
}
