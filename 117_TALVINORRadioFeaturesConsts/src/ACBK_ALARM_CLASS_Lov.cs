/*
 * Lists three named options as static read-only pairs. Each pair holds its own field name as text
 * and a nullable integer code counting up from 0.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class ACBK_ALARM_CLASS_Lov
  {
    public static readonly KeyValuePair<string,System.Int32?> MINOR = new KeyValuePair<string,System.Int32?>("MINOR",(System.Int32?)0);
    public static readonly KeyValuePair<string,System.Int32?> MAJOR = new KeyValuePair<string,System.Int32?>("MAJOR",(System.Int32?)1);
    public static readonly KeyValuePair<string,System.Int32?> INFORMATIONAL = new KeyValuePair<string,System.Int32?>("INFORMATIONAL",(System.Int32?)2);
  }
}
