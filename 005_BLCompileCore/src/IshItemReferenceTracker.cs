using BL.Compile.Core.Interface;
using BL.Core.Interface;

namespace BL.Compile.Core
{
}
