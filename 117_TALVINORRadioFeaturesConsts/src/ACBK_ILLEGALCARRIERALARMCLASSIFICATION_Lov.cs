/*
 * Offers three named options that match ACBK_ALARM_CLASS_Lov key for key and value for value
 * (MINOR 0, MAJOR 1, INFORMATIONAL 2), kept in a separate type.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class ACBK_ILLEGALCARRIERALARMCLASSIFICATION_Lov
  {
    public static readonly KeyValuePair<string,System.Int32?> MINOR = new KeyValuePair<string,System.Int32?>("MINOR",(System.Int32?)0);
    public static readonly KeyValuePair<string,System.Int32?> MAJOR = new KeyValuePair<string,System.Int32?>("MAJOR",(System.Int32?)1);
    public static readonly KeyValuePair<string,System.Int32?> INFORMATIONAL = new KeyValuePair<string,System.Int32?>("INFORMATIONAL",(System.Int32?)2);
  }
}
