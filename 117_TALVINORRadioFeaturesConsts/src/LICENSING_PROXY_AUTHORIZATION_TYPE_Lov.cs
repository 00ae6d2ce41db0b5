/*
 * Three proxy authorization choices with consecutive codes: NONE is 0, BASIC is 1 and DIGEST is 2.
 * The code order follows the declaration order.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class LICENSING_PROXY_AUTHORIZATION_TYPE_Lov
   {
      public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
      public static readonly KeyValuePair<string, int?> BASIC = new KeyValuePair<string, int?>("BASIC", 1);
      public static readonly KeyValuePair<string, int?> DIGEST = new KeyValuePair<string, int?>("DIGEST", 2);
   }
}
