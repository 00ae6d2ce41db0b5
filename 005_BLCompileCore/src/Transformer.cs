/*
 * Base class holding a context helper and two flags, big-endian order and checksum validation,
 * both defaulting to true.
 */
using BL.Compile.Core.Interface;

namespace BL.Compile.Core
{
    public class Transformer
    {
       protected IContextHelper contextHelper;
  
       protected bool isBigEndian = true;
       protected bool validateChecksum = true;
    }
}
