/*
 * A field whose stored value is a bool, converted on assignment by CPField's general conversion
 * path.
 */
using BL.Compile.Interface;

namespace BL.Compile.Definitions.CPElement
{
    public class CPBoolField : CPField<bool>, ICPBoolField
    {
    }
}
