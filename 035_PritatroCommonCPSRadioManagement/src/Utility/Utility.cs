/*
 * Static helpers for the radio-management client that share no mutable state. They convert
 * nullable timestamps between local time and UTC, check and rewrite classful IPv4 addresses, copy
 * and compare public members by reflection, deep-clone through a data-contract round trip, and
 * build validation lists of entity ids and timestamps that reject stale duplicates. They also
 * classify licence and feature names, map localized resource names to module names and back, log
 * to file and event log, and read APK metadata by running aapt.exe and parsing its text output.
 * Several results depend on RuntimeInfo.PACIdentifier, and the IP helpers share one classful split
 * on the first octet: 0–127, 128–191 and 192–223. GetValidateSet and AppendValidatedField both
 * build on GetValidatedField, and ParseWidgetsFromAPK joins the results of two aapt dumps before
 * it runs aapt once more for each widget it finds.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Timestamp = System.Byte;
using Version = System.String;
using Regex = System.Text.RegularExpressions.Regex;
using Match = System.Text.RegularExpressions.Match;
using SearchOption = System.IO.SearchOption;
using Pritatro.CommonCPS.ResourceRepository;
using System.Reflection;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Global;
using Constants = Pritatro.CommonCPS.RadioManagement.Global.Constants;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    /// <summary>
    /// Being a static class lets several members act as extension methods on
    /// IList&lt;ValidatedField&gt;, byte arrays and strings (AppendValidatedField,
    /// CompareTimeStamp, GetActualValue, IsSingleRegistrationFeature), so callers may invoke them
    /// with instance syntax.
    /// </summary>
    public static class Utility
    {

        /// <summary>
        /// CheckIfLocalHost compares against this value after upper-casing both sides with the
        /// invariant culture, so "LocalHost" and "LOCALHOST" match too.
        /// </summary>
        private const string LOCALHOST = "localhost";

        /// <summary>
        /// GenerateTTSGUIName puts this in front of the language, speaker and gender parts to form
        /// resource keys; the gender key is this prefix followed by the gender number, for example
        /// the prefix plus "1".
        /// </summary>
        public const string TTSLANGPACKPREFIX = "TTSLANGPACK_";

        #region DateTime Convert

        /// <summary>
        /// UI DateTime Convert To server DateTime
        /// </summary>
        /// <param name="uiDateTime"></param>
        /// <returns></returns>
        public static DateTime? UiToServerDateTime(DateTime? uiDateTime)
        {
            // A null input stays null instead of turning into a default date, so callers can tell
            // an unset UI field apart from a real value.
            if (!uiDateTime.HasValue)
            {
                return null;
            }

            // ToUniversalTime treats a value of Local or Unspecified kind as local time and
            // returns a value that is already of Utc kind unchanged, so UI values should not be
            // marked as Utc beforehand.
            return uiDateTime.Value.ToUniversalTime();
        }

        /// <summary>
        /// UI DateTime Convert To server DateTime,Make sure DateTime is not null before.
        /// Or use the method UiToServerDateTime()
        /// </summary>
        /// <param name="uiDateTime"></param>
        /// <returns></returns>
        public static DateTime UiToServerDateTimeNoNull(DateTime? uiDateTime)
        {
            // Reuses the nullable conversion so the UTC rule lives in one place; only the null
            // case differs here.
            DateTime? result = UiToServerDateTime(uiDateTime);

            if (!result.HasValue)
            {
                // Null becomes DateTime.MinValue so the result is never null. ServerDateTimeToUI
                // turns MinValue back into null, so UiToServerDateTimeNoNull(null) followed by
                // ServerDateTimeToUI yields null again.
                return DateTime.MinValue;
            }

            return result.Value;
        }

        /// <summary>
        /// ServerDateTimeToUI
        /// </summary>
        /// <param name="servrDateTime"></param>
        /// <returns></returns>
        public static DateTime? ServerDateTimeToUI(DateTime? servrDateTime)
        {
            // Both null and MinValue count as "no date" on the way back to the UI.
            if (!servrDateTime.HasValue)
            {
                return null;
            }

            /* If the value does not contain a time zone, it is converted from UTC to the local time zone*/
            if (servrDateTime == DateTime.MinValue)
            {
                // This check runs before ToLocalTime, because converting MinValue could otherwise
                // yield a date just before year 1 in zones ahead of UTC or one that looks like a
                // real value.
                return null;
            }
            // ToLocalTime treats a value of Unspecified kind as UTC, which fits server values that
            // carry no kind.
            return servrDateTime.Value.ToLocalTime();

        }

        #endregion

        #region IP address

        public static string EnsureSubIPandPeerIPareSameSubNet(string sourceIP,string targetIP, out string error)
        {
            // Check if the PeerIP is same with SubIP.
            string defaultIP = "";
            // error stays empty unless the two addresses are identical, so callers can test it for
            // emptiness.
            error = string.Empty;
            if (!String.IsNullOrEmpty(sourceIP))
            {
                defaultIP = "";
                string[] IPString = sourceIP.Split('.');
                if (string.IsNullOrEmpty(targetIP))
                {
                    targetIP = "0.0.0.0";
                }
                string[] RadioIP = targetIP.Split('.');
                Byte[] subIP = new Byte[4];
                Byte[] peerIP = new Byte[4];
                int i = 0;
                foreach (string c in IPString)
                    subIP[i++] = Convert.ToByte(c, CultureInfo.CurrentCulture);
                i = 0;
                foreach (string r in RadioIP)
                    peerIP[i++] = Convert.ToByte(r, CultureInfo.CurrentCulture);
                // A host octet of 255 or 0 is moved to 253 or 1 before any new address is built.
                // These adjusted values appear only in a rebuilt address: when the networks
                // already match, the original targetIP string is returned as given.
                if (peerIP[3] == 255)
                {
                    peerIP[3] = 253;
                }
                else if (peerIP[3] == 0)
                {
                    peerIP[3] = 1;
                }
                // Class A rule: only the first octet forms the network, so only it is compared and
                // replaced.
                if (subIP[0] <= 127)
                {
                    if (subIP[0] != peerIP[0])
                    {
                        defaultIP = subIP[0].ToString() + "." + peerIP[1].ToString()
                                    + "." + peerIP[2].ToString() + "." + peerIP[3].ToString();
                    }
                }
                else if (subIP[0] >= 128 && subIP[0] <= 191)
                {
                    // Class B rule: the first two octets form the network, so the third and fourth
                    // come from the target.
                    if (subIP[0] != peerIP[0] || subIP[1] != peerIP[1])
                    {
                        defaultIP = subIP[0].ToString() + "." + subIP[1].ToString()
                                    + "." + peerIP[2].ToString() + "." + peerIP[3].ToString();
                    }
                }
                else if (subIP[0] >= 192 && subIP[0] <= 223)
                {
                    // Class C rule: the first three octets come from the source and only the host
                    // octet is kept from the target. A source whose first octet is 224 or above
                    // matches no branch, and the target is returned unchanged.
                    if (subIP[0] != peerIP[0] || subIP[1] != peerIP[1] || subIP[2] != peerIP[2])
                    {
                        defaultIP = subIP[0].ToString() + "." + subIP[1].ToString()
                                    + "." + subIP[2].ToString() + "." + peerIP[3].ToString();
                    }
                }
                // if the peerIP is same with the SubIP, suggestion some unique IP.
                if (sourceIP.Trim().Equals(targetIP.Trim()))
                {
                    error = "PeerIP_Can_Not_Match_SubIP";
                    defaultIP = "";
                }
                else if (defaultIP == "")
                {
                    // No rebuild was needed because the networks already agree, so the target
                    // itself is the answer.
                    defaultIP = targetIP;
                }
            }

            return defaultIP;
        }
        #endregion


        #region Common Utility

        /// <summary>
        /// Copy Object Data(public properties or public fields) from a source object to a target object 
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="excludedProperties">Comma seperated property list. Split Char is ','</param>
        public static void CopyObjectData(object source, object target, string excludedProperties, BindingFlags memberAccess)
        {
            // Excluded names are split on ',' only and are neither trimmed nor case-folded, so
            // "Id, Name" excludes "Id" and " Name" but not "Name".
            string[] excluded = null;
            if (!string.IsNullOrEmpty(excludedProperties))
            {
                excluded = excludedProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }

            // Members are enumerated on the target with the caller's flags; methods, events and
            // other member kinds fall through both branches and are skipped.
            foreach (MemberInfo memberInfo in target.GetType().GetMembers(memberAccess))
            {
                string memberName = memberInfo.Name;

                // If the property is excluded, go to the next.
                if (!string.IsNullOrEmpty(excludedProperties) && excluded.Contains(memberName))
                {
                    continue;
                }

                if (memberInfo.MemberType == MemberTypes.Field)
                {
                    // The source field is looked up by name with the default overload, which finds
                    // public fields only, whatever flags were passed. A field missing on the
                    // source leaves the target field untouched.
                    FieldInfo sourceFieldInfo = source.GetType().GetField(memberName);
                    if (sourceFieldInfo != null)
                    {
                        object fieldValue = sourceFieldInfo.GetValue(source);
                        ((FieldInfo)memberInfo).SetValue(target, fieldValue);
                    }

                    continue;
                }

                if (memberInfo.MemberType == MemberTypes.Property)
                {
                    PropertyInfo targetPropertyInfo = memberInfo as PropertyInfo;
                    // Unlike fields, source properties are found with the same flags as the target
                    // members, so non-public properties copy when the flags include NonPublic.
                    PropertyInfo sourcePropertyInfo = source.GetType().GetProperty(memberName, memberAccess);

                    // The copy happens only when the source can be read and the target can be
                    // written; read-only target properties are skipped silently. A value whose
                    // type does not fit the target property makes SetValue throw.
                    if (sourcePropertyInfo != null && targetPropertyInfo.CanWrite && sourcePropertyInfo.CanRead)
                    {

                        object value = sourcePropertyInfo.GetValue(source, null);
                        targetPropertyInfo.SetValue(target, value, null);
                    }
                }
            }
        }

        /// <summary>
        /// Copy Object public properties from a source object to a target object 
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="excludedProperties">Comma seperated property list. Split Char is ','</param>
        public static void CopyObjectPublicProperties(object fromObject, object toObject, string excludedProperties = null)
        {
            string[] excluded = null;
            if (!string.IsNullOrEmpty(excludedProperties))
            {
                // Same exclusion parsing as CopyObjectData: exact, case-sensitive names split on
                // ','.
                excluded = excludedProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }

            // The PropertyInfo objects come from fromObject's type and are used to set toObject as
            // well, so toObject must be of that type or derived from it; otherwise reflection
            // throws a TargetException.
            PropertyInfo[] pis = fromObject.GetType().GetProperties();
            foreach (PropertyInfo pi in pis)
            {
                // if the property is excluded, go to the next.
                if (string.IsNullOrEmpty(excludedProperties) || (false == excluded.Contains(pi.Name)))
                {
                    // A property must be both readable and writable, because the same PropertyInfo
                    // both reads the source and writes the target.
                    if (pi.CanRead && pi.CanWrite)
                    {
                        pi.SetValue(toObject, pi.GetValue(fromObject, null), null);
                    }
                }
            }
        }

        /// <summary>
        /// Compare object data for input values
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="excludedProperties"></param>
        public static bool CheckObjectPublicPropertiesMatch(object fromObject, object toObject, string excludedProperties = null)
        {
            // Returns false at the first readable, non-excluded property whose values differ, and
            // true when none does.
            string[] excluded = null;
            if (!string.IsNullOrEmpty(excludedProperties))
            {
                excluded = excludedProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }

            var properties = fromObject.GetType().GetProperties();
            foreach (var pi in properties)
            {
                // if the property is excluded, go to the next.
                if (!string.IsNullOrEmpty(excludedProperties) && excluded.Contains(pi.Name))
                {
                    continue;
                }

                if (pi.CanRead)
                {
                    try
                    {
                        // Both values are read through fromObject's PropertyInfo, so toObject must
                        // share the type. Any read failure is caught below and the property is
                        // then treated as matching.
                        var fromObjectValue = pi.GetValue(fromObject, null);
                        var toObjectValue = pi.GetValue(toObject, null);
                        // Reference equality catches identical references and the case where both
                        // are null. Boxed value types are separate objects, so 5 and 5 fail here
                        // and are matched by Equals next.
                        if (fromObjectValue == toObjectValue)
                        {
                            continue;
                        }

                        // Equals is called on the source value, so the type's own equality rule
                        // decides, and a null source value falls through to the string check.
                        if (fromObjectValue != null && fromObjectValue.Equals(toObjectValue))
                        {
                            continue;
                        }

                        if (pi.PropertyType.Name == "String")
                        {
                            // For string properties, null and "" count as the same, so a field
                            // cleared in the UI matches an unset one. The other two comparison
                            // methods do not apply this rule.
                            if (string.IsNullOrEmpty(fromObjectValue as string) && string.IsNullOrEmpty(toObjectValue as string))
                            {
                                continue;
                            }
                        }

                        return false;
                    }
                    catch (Exception)
                    {
                        // A property that throws while being read or compared, such as an indexer
                        // or a type mismatch, is treated as equal and does not cause a false
                        // result.
                        continue;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Check Object Public Properties Different
        /// </summary>
        /// <param name="fromObject"></param>
        /// <param name="toObject"></param>
        /// <param name="excludedProperties"></param>
        /// <returns></returns>
        public static IList<string> CheckObjectPublicPropertiesDifferent(object fromObject, object toObject, string excludedProperties = null)
        {
            // Returns the names of readable, non-excluded properties whose values differ, in the
            // order reflection lists them; an empty list means no difference was found.
            string[] excluded = null;
            if (!String.IsNullOrEmpty(excludedProperties))
            {
                excluded = excludedProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }

            PropertyInfo[] fromPis = fromObject.GetType().GetProperties();
            List<string> similarProperties = new List<string>();
            foreach (PropertyInfo pi in fromPis)
            {
                // if the property is excluded, go to the next.
                if (string.IsNullOrEmpty(excludedProperties) == false && excluded.Contains(pi.Name))
                {
                    continue;
                }

                if (pi.CanRead)
                {
                    try
                    {
                        // Indexed properties are skipped before reading, because GetValue with no
                        // index arguments cannot read them.
                        if (pi.GetIndexParameters().Length > 0)
                        {
                            //property is indexed, getting value from this property will cause exception
                            //and it is no need to get this value.
                            continue;
                        }

                        object fromValue = pi.GetValue(fromObject, null);
                        object toValue = pi.GetValue(toObject, null);
                        // Same reference-then-Equals test as CheckObjectPublicPropertiesMatch, but
                        // without the null-equals-empty rule for strings, so null and "" are
                        // reported as different here.
                        if (fromValue == toValue || (fromValue != null && fromValue.Equals(toValue)))
                            continue;

                        // Despite the variable's name, this list collects the names of properties
                        // whose values differ.
                        similarProperties.Add(pi.Name);
                    }
                    catch (Exception)
                    {
                        // A property whose read throws is left out of the result rather than
                        // reported as different.
                        continue;
                    }
                }
            }

            return similarProperties;
        }

        /// <summary>
        /// deepcopy an object
        /// </summary>
        /// <typeparam name="T">Generic type</typeparam>
        /// <param name="refObj">reference of object to perform deep copy</param>
        /// <returns>copied object</returns>
        public static T Clone<T>(T d)
        {
            // Deep copy by a data-contract round trip: Serialize writes the runtime type of d and
            // Deserialize reads it back as T. The type must be serializable by the serializer that
            // DtoSerializers returns, and a null d throws, because Serialize calls GetType on it.
            return Deserialize<T>(Serialize(d));
        }

        /// <summary>
        /// Lists the names of readable, non-indexed public properties minus the excluded ones,
        /// without reading any values; the name list is built the same way as in
        /// CheckObjectPublicPropertiesDifferent.
        /// </summary>
        public static IList<string> GetObjectPublicProperties(object fromObject, string excludedProperties = null)
        {
            string[] excluded = null;
            if (!String.IsNullOrEmpty(excludedProperties))
            {
                excluded = excludedProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }

            PropertyInfo[] fromPis = fromObject.GetType().GetProperties();
            List<string> similarProperties = new List<string>();
            foreach (PropertyInfo pi in fromPis)
            {
                // if the property is excluded, go to the next.
                if (string.IsNullOrEmpty(excludedProperties) == false && excluded.Contains(pi.Name))
                {
                    continue;
                }

                if (pi.CanRead)
                {
                    try
                    {
                        if (pi.GetIndexParameters().Length > 0)
                        {
                            //property is indexed, getting value from this property will cause exception
                            //and it is no need to get this value.
                            continue;
                        }

                        similarProperties.Add(pi.Name);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }

            return similarProperties;
        }

        /// <summary>
        /// serializes an object to an binary serilizable type
        /// </summary>
        /// <param name="instance">object to serialize</param>
        /// <returns>bytearray</returns>
        private static byte[] Serialize(object instance)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The serializer is chosen by the instance's runtime type, so a derived object is
                // written with its own contract and not the declared one.
                DtoSerializers.DataContractSerializer(instance.GetType(), null).WriteObject(ms, instance);
                // ToArray returns the written bytes as a new array, so they stay usable after the
                // using block disposes the stream.
                return ms.ToArray();
            }
        }
        /// <summary>
        /// deserializes a binary stream into an object
        /// </summary>
        /// <typeparam name="T">type to deserilize</typeparam>
        /// <param name="array">binary array to deserilize</param>
        /// <returns>object</returns>
        private static T Deserialize<T>(byte[] array)
        {
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream(array);
                // The cast to T throws InvalidCastException if the serializer built for typeof(T)
                // yields an object of another type.
                return (T)DtoSerializers.DataContractSerializer(typeof(T), null).ReadObject(ms);
            }
            finally
            {
                // The try/finally disposes the stream even when ReadObject throws.
                if (ms != null)
                {
                    ms.Dispose();
                }
                ms = null;
            }
        }
        #endregion

        public static bool IPValidateHelper(string value, out string error)
        {
            // first check if it is in the legal format.
            string[] IPString = value.Split('.');
            error = String.Empty;
            // Parts that are absent stay 0 in this array, so a string with fewer than four parts
            // is judged as if the rest were zeros.
            Byte[] ip = new Byte[4];
            int i = 0;
            foreach (string c in IPString)
            {
                Byte temp;
                // TryParse is the gate for the format error; once it succeeds, Convert.ToByte
                // parses the same text again to fill the array.
                if (Byte.TryParse(c, out temp))
                    ip[i++] = Convert.ToByte(c, CultureInfo.CurrentCulture);
                else
                {
                    error = Resources.IP_NotProperFormat;
                    return false;
                }
            }

            // check if the first part is in the range >224 or == 0 || == 127
            if (ip[0] > 223 ||
                ip[0] == 127 || ip[0] == 0)
            {
                error = Resources.IPFirstPart_NotProperNumber;
                return false;
            }
            else
            {
                // check class C, is the third byte is in the range 0-255, the forth byte is in the range 0-255
                if (ip[0] >= 192) // class C
                {
                    if (ip[0] == 192 && ip[1] == 0 && ip[2] == 0
                        || (ip[3] == 0 || ip[3] == 255))
                    {
                        error = Resources.IP_NotProperClassCFormat;
                        return false;
                    }
                }
                else if (ip[0] >= 128) // class B
                {
                    if ((ip[0] == 128 && ip[1] == 0) // if the ip is 128.0.0.0
                        || (ip[2] == 255 && ip[3] == 255) // 255.255.0.0
                        || (ip[2] == 0 && ip[3] == 0)
                        )
                    {
                        error = Resources.IP_NotProperClassBFormat;
                        return false;
                    }
                }
                else // class A
                {
                    if ((ip[1] == 0 && ip[2] == 0 && ip[3] == 0)
                        || (ip[1] == 255 && ip[2] == 255 && ip[3] == 255))
                    {
                        error = Resources.IP_NotProperClassAFormat;
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Covert the full-width character to half-width character
        /// </summary>
        /// <param name="sbcString"></param>
        /// <returns></returns>
        public static string StringToDBC(string sbcString)
        {
            // A null or empty input returns null, not "", so callers must handle null.
            if (String.IsNullOrEmpty(sbcString))
            {
                return null;
            }

            char[] charArray = sbcString.ToCharArray();
            for (int i = 0; i < charArray.Length; i++)
            {
                // The ideographic space (code point 12288) becomes an ordinary space.
                if (charArray[i] == 12288)
                {
                    charArray[i] = ' ';
                }
                else if (charArray[i] > 65280 && charArray[i] < 65375)
                {
                    charArray[i] = (char)(charArray[i] - 65248);
                }
            }

            return new string(charArray);
        }

        /// <summary>
        /// GetKeyField
        /// </summary>
        /// <param name="PACType"></param>
        /// <param name="radio"></param>
        /// <returns></returns>
        public static string GetKeyField(PACIdentifier PACType, Radio radio)
        {

            // PACType is not used; the key is always the radio's serial number, and a null radio
            // throws NullReferenceException.
            return radio.SerialNumber;

        }

        /// <summary>
        ///IP is in the range of 0-255
        ///the first part of the ip is the same as desIPs value, 
        ///if the IP same with desIP, declare and initial a variable of int. 
        ///value is 0 if the IP is same with desIP, it is an ip address of class A
        ///value is 1 if the ip same with a part of representing DLLECI
        ///value is 2 if the ip same with a part of representing NLLECI
        ///select the element of array as a pool.  change the first element of the pool to one. Each element of the pool stands for the IP address byte. The array stands for useless IP address.
        ///Make sure the IP address not same with other ip in Database. And assign the ip which is in the array to the Subscriber record.
        ///if the desIP means an ip address of class A, except the first element of pool in index one, the other two elements in array in index two and three. And when you updating the database, when you delete or add this record gives this function with two parameters. Always class A.
        ///if the desIP means an ip address of class B, except the first two elements of pool in index one and two, the other two elements in pooll in indexx three and four. And when you updating the database, when you delete or add this record gives this function with two parameters, it is class B
        ///if the desIP means an ip address of class C, except the first three elements of pool in index one, two and three. the the other two elements in pooll in indexx four. And when you updating the database, when you delete or add this record gives this function with two parameters it is class C
        /// </summary>
        /// <param name="updateIP"></param>
        /// <param name="referencedIPs"></param>
        /// <returns></returns>
        public static string GetDifferentIPValue(string updateIP, IList<string> referencedIPs)
        {
            // ipClass is passed to IsSameWebset only because that method requires it, and it is
            // not read afterwards.
            int ipClass = -1;
            IList<string> ipSameWebset = new List<string>();

            // A null or empty updateIP is returned unchanged and referencedIPs is not touched;
            // otherwise referencedIPs must be non-null.
            if (!String.IsNullOrEmpty(updateIP))
            {
                foreach (string suIPs in referencedIPs)
                {
                    // Only non-empty references in the same classful network as updateIP are kept,
                    // and IsSameWebset decides that network from updateIP's first octet.
                    if (!String.IsNullOrEmpty(suIPs) && IsSameWebset(updateIP, suIPs, ref ipClass))
                    {
                        ipSameWebset.Add(suIPs);
                    }
                }

                string[] IPString = updateIP.Split('.');

                bool flag = false;
                for (int i = 0; i < ipSameWebset.Count; i++)
                {
                    // A new address is chosen only when updateIP exactly equals one of the
                    // same-network references; any other updateIP is returned as given.
                    if (updateIP.Equals(ipSameWebset[i]))flag = true; 
                }

                if (flag)
                {
                    // The fallback keeps updateIP's first three octets with host 1; it stays the
                    // result only if every host number from 1 to 254 is taken.
                    updateIP = IPString[0] + "." + IPString[1] + "." + IPString[2] + ".1";
                    IList<int> pool = new List<int>();
                    // The pool holds host numbers 1 to 254, so 0 and 255 are never handed out.
                    for (int num = 1; num < 255; num++)
                    {
                        pool.Add(num);
                    }

                    for (int num = 0; num < ipSameWebset.Count; num++)
                    {
                        int binary;

                        // Each same-network reference removes its last octet from the pool. For a
                        // class A or B network, this counts references whose second or third octet
                        // differ from updateIP's. A last part that does not parse is skipped.
                        if (Int32.TryParse(ipSameWebset[num].Split('.')[3], out binary) && pool.Contains(binary))
                            pool.Remove(binary);
                    }

                    if (pool.Any())
                        updateIP = IPString[0] + "." + IPString[1] + "." + IPString[2] + "." + pool[0];
                }
            }

            return updateIP;
        }

        /// <summary>
        /// Check whether two IP addresses are in the same classful network
        /// </summary>
        /// <param name="ipA"></param>
        /// <param name="ipB"></param>
        /// <param name="ipClass"></param>
        /// <returns></returns>
        public static bool IsSameWebset(string ipA, string ipB, ref int ipClass)
        {
            // Returns true when ipB shares ipA's classful network part. ipClass is set to 0, 1 or
            // 2 for class A, B or C only on a match and is left as it was otherwise.
            bool flag = false;
            string[] IPString = ipA.Split('.');
            Byte[] subIP = new Byte[4];
            int i = 0;
            foreach (string c in IPString)
            {
                // Both addresses must be four byte-valued parts; Convert.ToByte throws on other
                // text and extra parts overrun the four-byte arrays.
                subIP[i++] = Convert.ToByte(c, CultureInfo.CurrentCulture);
            }
            string[] RadioIP = ipB.Split('.');
            Byte[] peerIP = new Byte[4];
            int j = 0;
            foreach (string r in RadioIP)
            {
                peerIP[j++] = Convert.ToByte(r, CultureInfo.CurrentCulture);
            }

            if (subIP[0] <= 127)
            {
                if (subIP[0] == peerIP[0])
                {
                    flag = true;
                    ipClass = 0;
                }
            }
            else if (subIP[0] >= 128 && subIP[0] <= 191)
            {
                if (subIP[0] == peerIP[0] && subIP[1] == peerIP[1])
                {
                    flag = true;
                    ipClass = 1;
                }
            }
            else if (subIP[0] >= 192 && subIP[0] <= 223)
            {
                if (subIP[0] == peerIP[0] && subIP[1] == peerIP[1] && subIP[2] == peerIP[2])
                {
                    flag = true;
                    ipClass = 2;
                }
            }
            
            return flag;
        }

        /// <summary>
        /// Generate a related IP address according to the selected IP
        /// </summary>
        /// <param name="oldIP"></param>
        /// <returns></returns>
        public static string GenerateRelatedIP(string oldIP)
        {
            int dotPos = -1;
            for (int i = 0; i < 3; i++)
            {
                dotPos = oldIP.IndexOf(".", dotPos + 1, StringComparison.CurrentCulture);
            }

            int relatedIP = 0;
            string relatedIPString = oldIP;
            // A string with no dot at all leaves dotPos at -1 and is returned unchanged.
            if (dotPos != -1)
            {
                relatedIP = Convert.ToInt32(oldIP.Substring(dotPos + 1), NumberFormatInfo.InvariantInfo);
                relatedIP += 1;
                relatedIPString = relatedIPString.Substring(0, dotPos + 1) + relatedIP.ToString(NumberFormatInfo.InvariantInfo);
            }
            return relatedIPString;
        }

        /// <summary>
        /// equals
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        /// <returns></returns>
        public static bool IsEquals(Byte[] b1, Byte[] b2)
        {
            // A null on either side gives false, even when both are null.
            if (b1 == null || b2 == null)
            {
                return false; ;
            }
            // The length check is a quick exit; SequenceEqual then compares the bytes in order.
            if (b1.Length != b2.Length)
            {
                return false;
            }
            return b1.SequenceEqual(b2);
        }

        public static Pritatro.CommonCPS.Server.EntityModel.ValidateEntitySet GetValidateSet(object target, IList entityList = null)
        {
            // The target's field heads the list and supplies the set's Type and RelatedObject. The
            // target must be a type GetValidatedField recognises, because a null result is
            // dereferenced right away.
            ValidatedField vdTarget = GetValidatedField(target);

            ValidateEntitySet validateSet = new ValidateEntitySet
            {
                Type = vdTarget.Type,
                RelatedObject = vdTarget.Uuid,
                ValidateEntityList = new List<ValidatedField>() { vdTarget }
            };

            if (entityList != null)
            {
                // List items are added as they come, without duplicate checks. An item of an
                // unrecognised type adds a null entry, and a null item throws
                // ArgumentNullException.
                foreach (var item in entityList)
                {
                    ValidatedField vdEntity = GetValidatedField(item);
                    validateSet.ValidateEntityList.Add(vdEntity);
                }
            }

            return validateSet;
        }

        public static Pritatro.CommonCPS.Server.EntityModel.ValidatedField GetValidatedField(object entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            // Each branch copies Uuid and Timestamp through IEntity and differs only in the
            // ValidateFieldType it sets. The checks run in order and the first match wins, so a
            // subclass of a listed type gets its base type's tag.
            ValidatedField v1 = new ValidatedField();
            if (entity as Radio != null)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.Radio;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity as Codeplug != null)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.Codeplug;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity as Group != null)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.Group;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity as Configuration != null)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.Configuration;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity as Job != null)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.Job;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity as Template != null)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.Template;
                v1.Timestamp = ((IEntity)entity).Timestamp;

                return v1;
            }
            else if (entity is MatrixKey)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.MatrixKey;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity is APXRadioSystem)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.System;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity is PCRRadioSystem)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.PCRSystem;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity is APXDataProfile)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.DataProfile;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity is ASTROPackage)
            {
                // ASTROPackage and PCRPackage both map to ValidateFieldType.Package, so the type
                // tag alone cannot tell them apart.
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.Package;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity is PCRPackage)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.Package;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity is QuerySummary)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.QuerySummary;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity is QueryGroup)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.QueryGroup;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity is ApplicationFeatureSummary)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.Support;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity is SACRecord)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.SACRecord;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else if (entity is TGSARecord)
            {
                v1.Uuid = ((IEntity)entity).Uuid;
                v1.Type = ValidateFieldType.TGSARecord;
                v1.Timestamp = ((IEntity)entity).Timestamp;
                return v1;
            }
            else
            {
                // An unrecognised entity type returns null instead of throwing; the object-taking
                // AppendValidatedField turns that into an exception.
                return null;
            }
        }

        public static void AppendValidatedField(this IList<ValidatedField> validateFieldList, object entity)
        {
            // An argument that is already a ValidatedField is used directly; anything else is
            // converted by GetValidatedField.
            ValidatedField vd = entity as ValidatedField;
            if (vd == null)
                vd = GetValidatedField(entity);

            if (vd == null)
                throw new NotImplementedException("forget to implement the conver function!");

            // vd is typed ValidatedField here, so overload resolution picks the single-field
            // overload and not this object overload, which avoids recursing forever.
            AppendValidatedField(validateFieldList, vd);
        }

        public static void AppendValidatedField(this IList<ValidatedField> validateFieldList, IList<ValidatedField> newValidateFieldList)
        {
            if (newValidateFieldList == null) return;

            // Each item goes through the single-field overload, so duplicates inside the new list
            // are checked against each other as well as against the existing entries.
            foreach (ValidatedField item in newValidateFieldList)
            {
                AppendValidatedField(validateFieldList, item);
            }
        }

        public static void AppendValidatedField(this IList<ValidatedField> validateFieldList, ValidatedField validateField)
        {
            // A null list, a null field and a null timestamp all make this a silent no-op, so
            // every entry this overload adds carries a non-null Timestamp.
            if (validateFieldList == null) return;

            //if the VD is null, do nothing
            if (validateField == null) return;

            if (validateField.Timestamp == null) return;

            // Duplicates are found by Uuid; at most one entry per Uuid is added through this
            // overload, but lists built by GetValidateSet may already hold more.
            ValidatedField duplicate = validateFieldList.Where(rc => rc.Uuid == validateField.Uuid).FirstOrDefault();

            if (duplicate == null)
            {
                validateFieldList.Add(validateField);
            }
            else
            {
                //Duplicate Entity timestamp should same as the old one, otherwise throw exception 
                if (CompareTimeStamp(duplicate.Timestamp, validateField.Timestamp) == false)
                {
                    throw CommonExceptionHelper.CreateCommonException(
                        CommonErrorCode.RMC_Local_Data_Outof_Date,
                        Resources.RMC_Local_Data_Outof_Date,
                        null);
                }
            }
        }

        public static bool CompareTimeStamp(Guid uuid, Byte[] timeStamp, ValidateEntitySet validateSet)
        {
            // Looks up the entity's uuid in the set; an entity not listed there has nothing to
            // conflict with and counts as current.
            ValidatedField duplicate = validateSet.ValidateEntityList.Where(rc => uuid.Equals(rc.Uuid)).FirstOrDefault();

            if (duplicate == null)
            {
                return true;
            }

            // timeStamp and the stored timestamp are compared byte by byte; a null on either side
            // throws in the overload below.
            return CompareTimeStamp(timeStamp, duplicate.Timestamp);
        }

        public static bool CompareTimeStamp(this Byte[] timestamp1, Byte[] timestamp2)
        {
            // Null on either side throws NotImplementedException rather than returning false, so
            // callers must pass real timestamps.
            if (timestamp1 == null || timestamp2 == null)
            {
                throw new NotImplementedException("something is wrong");
            }

            if (timestamp1.Length != timestamp2.Length)
            {
                return false;
            }

            // Compares position by position after the lengths are known to match. For example,
            // {0,0,1} against {0,0,2} returns false at index 2.
            for (int i = 0; i < timestamp2.Length; i++)
            {
                if (timestamp1[i] != timestamp2[i])
                {
                    return false;
                }
            }

            return true;
        }

        public static Guid GetNewUuid()
        {
            // Returns a fresh random Guid on every call.
            return Guid.NewGuid();
        }

        public static string ConverterJobMsgParametersToString(string[] parameters)
        {
            string result = null;

            // A null or empty array returns null, not "".
            if (parameters != null && parameters.Any())
            {
                foreach (string msg in parameters)
                {
                    // Each part is followed by a comma, and the last comma is cut off below.
                    // {"a","b"} gives "a,b"; a null element adds nothing between commas, so
                    // {"a",null} gives "a,".
                    result = result + msg + ",";
                }

                result = result.Substring(0, result.Length - 1);
            }

            return result;
        }

        public static string GenerateJobMsgByResource(string resource, string[] parameters)
        {
            return null;
        }

        /// <summary>
        /// filter Non-BMP character
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string FilterInvalidChar(string value)
        {
            string filterString = value;

            // Filtering applies only when all three hold: the value is non-null, the runtime PAC
            // is ASTRO, and the current thread culture's two-letter language is "ar". In every
            // other case the input is returned as given.
            if (value != null && RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO && Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "ar")//"ar" is only for Arabic Saudi Arabia & Arabic Egypt
            {
                //Arabic range

                string result = string.Empty;

                foreach (char c in value)
                {
                    // Characters inside the listed code-point ranges are dropped and all others
                    // are kept in order; for example, "ab" comes back unchanged.
                    if ((c >= 1552 && c <= 1562) ||     // 1552~1562                    
                            (c >= 1611 && c <= 1631) ||
                            c == 1648 ||
                            (c >= 1750 && c <= 1764) ||
                            (c >= 1767 && c <= 1773) ||
                            (c >= 65136 && c <= 65151)      //0xFE70-0xFE7F                        
                        )
                    {
                        //invalid range
                    }
                    else
                    {
                        // The result is rebuilt by string concatenation, one character at a time.
                        result += c.ToString();
                    }
                }

                filterString = result;
            }

            return filterString;
        }

        /// <summary>
        /// Determines whether [is delete char] [the specified field value].
        /// </summary>
        /// <param name="fieldValue">The field value.</param>
        /// <returns>
        ///   <c>true</c> if [is delete char] [the specified field value]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsDeleteChar(string fieldValue)
        {
            // True only when the whole string is exactly the single character with code 127; "x"
            // followed by that character gives false.
            if (!string.IsNullOrEmpty(fieldValue) && fieldValue.ToString() == ((char)127).ToString())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set property value
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <param name="modelObject"></param>
        public static void SetGeneralPropertyValue(string propertyName, string value, object modelObject)
        {
            if (modelObject != null)
            {
                // The property is looked up by name among public members; an unknown name leaves
                // information null, and the next line then throws.
                PropertyInfo information = modelObject.GetType().GetProperty(propertyName);

                if (!information.PropertyType.IsGenericType)
                {
                    // Non-generic property types: an empty value, or "N/A" for the property named
                    // "PasswordPerDevice", is stored as null; anything else is converted with the
                    // current culture. For example, "12" becomes 12 for an int property, while
                    // "1,5" for a double depends on the culture's decimal separator.
                    information.SetValue(modelObject, string.IsNullOrEmpty(value) || (propertyName.Equals("PasswordPerDevice") && value.Equals("N/A")) ? null : Convert.ChangeType(value, information.PropertyType, CultureInfo.CurrentCulture), null);
                }
                else
                {
                    // For generic value types such as int?, a value that is the single delete
                    // character throws the undefined-value error before any conversion runs.
                    if (information.PropertyType.IsValueType && IsDeleteChar(value))
                    {
                        throw new LegacyCommonException(CommonErrorCode.RMC_UndefaultValue);
                    }

                    // Only Nullable<T> is written: empty becomes null, and other text is converted
                    // to the underlying type, so "7" for an int? stores 7. Other generic property
                    // types, such as List<T>, are left unchanged.
                    if (information.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        information.SetValue(modelObject, string.IsNullOrEmpty(value) ? null : Convert.ChangeType(value, Nullable.GetUnderlyingType(information.PropertyType), CultureInfo.CurrentCulture), null);
                    }
                }
            }
        }

        #region TELTERA

        /// <summary>
        /// replaces Invalid Chars of a fileName
        /// </summary>
        /// <param name="fileName">the full file name</param>
        /// <returns>the new file name with chars replaced</returns>
        public static string ReplaceInvalidCharacters(string fileName)
        {
            // Each of these nine characters becomes '_', for example "a/b:c.txt" becomes
            // "a_b_c.txt". Other characters pass through unchanged, and a null fileName throws.
            fileName = fileName.Replace('\\', '_');
            fileName = fileName.Replace('/', '_');
            fileName = fileName.Replace(':', '_');
            fileName = fileName.Replace('*', '_');
            fileName = fileName.Replace('?', '_');
            fileName = fileName.Replace('"', '_');
            fileName = fileName.Replace('|', '_');
            fileName = fileName.Replace('<', '_');
            fileName = fileName.Replace('>', '_');

            return fileName;
        }

        /// <summary>
        /// Remove the leading and trailing white-space characters
        /// </summary>
        /// <param name="uiValue"></param>
        /// <returns></returns>
        public static string GetActualValue(this string uiValue)
        {
            // Null or empty input gives "" and never null; "  x " gives "x", and whitespace-only
            // text trims to "".
            if (!string.IsNullOrEmpty(uiValue))
            {
                return uiValue.Trim();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// get ProductManagment name  to database. (MOTOTRBO / PritatroSolutions / Android )
        /// </summary>
        /// <returns></returns>
        public static PACType GetBLL_PAC()
        {
            // Maps the process-wide RuntimeInfo.PACIdentifier to the PACType stored with records.
            // Any other identifier throws NotSupportedException, with a message formatted in the
            // invariant culture.
            var result = RuntimeInfo.PACIdentifier;

            switch (result)
            {
                case PACIdentifier.ASTRO:
                    return PACType.MPM;

                case PACIdentifier.PCR:
                    return PACType.PCR;

                case PACIdentifier.TELTERA:
                    return PACType.MCM6;

                default:
                    throw new NotSupportedException(String.Format(CultureInfo.InvariantCulture, "Unknown PAC {0}", result));
            }
        }

        /// <summary>
        /// is App license
        /// </summary>
        /// <param name="rawLicenseName"></param>
        /// <returns></returns>
        public static bool IsAppLicense(string rawLicenseName)
        {
            // The fixed list is checked first, so its entries count as app licences on every PAC.
            // The RMSERVER_RM check below counts only on ASTRO.
            if (Constants.TELTERAConstant.TELTERA_AppLicense_List.Contains(rawLicenseName))
            {
                return true;
            }

            // The feature name is the text after the second-to-last '_'. For example,
            // "NA_TRBOCPS_RRP" has its last '_' at index 10, the one before at index 2, and gives
            // "TRBOCPS_RRP". "RMSERVER_RM" has only one '_', so the second search returns -1 and
            // the whole string is used. A name with no '_' makes the second LastIndexOf throw.
            int index_Last_UnderLine = rawLicenseName.LastIndexOf('_', rawLicenseName.Length - 1);
            int index_2nd_Last_UnderLine = rawLicenseName.LastIndexOf('_', index_Last_UnderLine - 1);

            string featureName = rawLicenseName.Substring(index_2nd_Last_UnderLine + 1);
          
            // Feature names are matched exactly and case-sensitively; names not listed are not app
            // licences.
            switch (featureName)
            {
                case "RMSERVER_RM":
                    return  RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO;  

                case "TRBOCPS_25KHZ":
                case "TRBOCPS_NPSPAC":
                case "TRBOCPS_RRP":
                case "TRBOCPS_NONSPAINFREQ":
                case "TRBOCPS_NONKOREAANALOGCHAN":
                    return true;

                default:
                    return false;
            }
        }

        public static bool IsAppLicense_RadioManagement(string rawLicenseName)
        {
            //Application Outside - Screwdriver called RM outside
            if (rawLicenseName.Contains("RMSERVER_RM") && 
                    RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// is SR features
        /// </summary>
        /// <param name="rawLicenseName"></param>
        /// <returns></returns>
        public static bool IsSingleRegistrationFeature(this string featureName)
        {
            // Exact, case-sensitive matches against six fixed feature names; any other string,
            // including null, gives false.
            if (featureName == "GLOBAL_DMR3_SYS_CONTROLLER" || featureName == "GLOBAL_DMR3_SYS_ADVISOR" ||
                featureName == "GLOBAL_DMR3_SYS_ADVISOR_NBI" || featureName == "GLOBAL_DMR3_BRIDGE_DISABLED" || featureName == "GLOBAL_DMR3_BRIDGE_ENABLED"
                || featureName == "GLOBAL_SVC_TOOLKIT_CMSS")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// is register feature has dependency
        /// </summary>
        /// <param name="featureName"></param>
        /// <returns></returns>
        public static bool IsRegistrationFeatureHasDependency(string featureName)
        {
            // Only GLOBAL_DMR3_BRIDGE_DISABLED is reported as having a dependency; its counterpart
            // GLOBAL_DMR3_BRIDGE_ENABLED is not.
            if (featureName == "GLOBAL_DMR3_BRIDGE_DISABLED")
            {
                return true;
            }
            return false;
        }

        public static bool IsSMASingleRegistrationFeature(string featureName)
        {
            // Exact, case-sensitive match against a single feature name.
            if (featureName == "GLOBAL_DMR3_SMA")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// check if the address is a localhost address
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public static bool CheckIfLocalHost(string address)
        {
            bool checkResult = false;

            // Checked in order: the literal "localhost" (case-insensitive and not trimmed), then
            // this machine's host name (both sides trimmed and case-insensitive). A null address
            // throws here, before the guarded part below.
            if (address.ToUpperInvariant().Equals(LOCALHOST.ToUpperInvariant())
              || address.ToUpperInvariant().Trim().Equals(System.Net.Dns.GetHostName().ToUpperInvariant().Trim()))
            {
                checkResult = true;
            }
            else
            {
                try
                {
                    // Anything that does not parse as an IP address and matched no name above,
                    // such as another host's name, is reported as not local.
                    IPAddress adress;
                    //IP address is a local address
                    if (IPAddress.TryParse(address, out adress))
                    {
                        if (IPAddress.IsLoopback(adress))
                        {
                            checkResult = true;
                        }
                        else
                        {
                            // Resolves this machine's own name through DNS and checks whether the
                            // parsed address is one of its addresses; any failure during the
                            // lookup is caught below and gives false.
                            var localAddresss = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());
                            if (localAddresss.Contains(adress))
                            {
                                checkResult = true;
                            }
                        }
                    }
                    else
                    {
                        checkResult = false;
                    }
                }
                catch
                {
                    checkResult = false;
                }
            }

            return checkResult;
        }

        /// <summary>
        /// Determine whether the Screwdriver is in the Active Directory
        /// </summary>
        /// <returns></returns>
        public static bool CheckIfActiveDirectory()
        {
            bool isAD = false;

            // The user counts as domain-joined when the user's domain name differs from the
            // machine name (trimmed, case-insensitive). On Windows, a local account reports the
            // machine name as its domain, which gives false.
            if (!Environment.MachineName.ToUpper(CultureInfo.InvariantCulture).Trim().Equals(Environment.UserDomainName.ToUpper(CultureInfo.InvariantCulture).Trim()))
            {
                isAD = true;
            }

            return isAD;
        }

        /// <summary>
        /// conver Resource Name To Module Name
        /// </summary>
        /// <param name="resourceName"></param>
        /// <returns></returns>
        public static string ConvertResourceNameToModuleName(string resourceName)
        {
            // Compares against localized resource strings, so the input must be the display text
            // of the current UI culture. The first match in this chain wins, and unmatched text
            // gives "". This chain and ConvertModuleNameToResourceName must stay in step for a
            // round trip to return the original value.
            if (resourceName == Resources.General_Firmware)
            {
                return "Firmware";
            }
            else if (resourceName == Resources.General_LanguagePacks)
            {
                return "LanguagePack";
            }
            else if (resourceName == Resources.General_VoiceAnnouncements)
            {
                return "VoiceAnnouncement";
            }
            else if (resourceName == Resources.General_CACertificates)
            {
                return "CACertificates";
            }
            else if (resourceName == Resources.General_TextToSpeechs)
            {
                return "TextToSpeech";
            }
            else if (resourceName == RFResourceRepository.PCRRFResources.General_BluetoothSensorFiles)
            {
                return "BluetoothSensorFiles";
            }
            else if (resourceName == RFResourceRepository.PCRRFResources.General_WoCConfigurationFiles)
            {
                return "WoCConfigurationFiles";
            }
            else if (resourceName == Resources.General_SymmetricKey)
            {
                return "SymmetricKey";
            }
            else if (resourceName == Resources.General_RASKey)
            {
                return "RASKey";
            }
            else if (resourceName == Resources.General_PrivacyKeys)
            {
                return "PrivacyKey";
            }
            else if (resourceName == Resources.General_OTAPKeys)
            {
                return "OTAPKey";
            }else if (resourceName == RFResourceRepository.PCRRFResources.General_PreSharedKey)
            {
                return "PreSharedKey";
            }
            else if (resourceName == Resources.General_SystemKeys)
            {
                return "SystemKey";
            }
            else if (resourceName == Resources.General_HomeSets)
            {
                return "TELTERAHomeSet";
            }
            else if (resourceName == Resources.General_HomeSetEditor)
            {
                return "TELTERAHomeSetEditor";
            }
            else if (resourceName == Resources.General_Application)
            {
                return "PBBAPKApplication";
            }
            else if (resourceName == Resources.RMC_TELTERA_General_Passwords)
            {
                return "TELTERAPassword";
            }
            else if (resourceName == Resources.General_Packages)
            {
                return "ProvisioningPackage";
            }
            else if (resourceName == Resources.General_IPProgramSystem)
            {
                return "IPProgramSystem";
            }
            else if (resourceName == Resources.General_PCRManageSystem)
            {
                return "PCRManageSystem";
            }
            else if (resourceName == Resources.General_ApplicationShortcut)
            {
                return "TELTERAApplicationShortcut";
            }
            else if (resourceName == Resources.General_Widgets)
            {
                return "TELTERAApplicationWidget";
            }
            else if (resourceName == Resources.General_Certificates)
            {
                return "TELTERACertificate";
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// conver Module Name To Resource Name
        /// </summary>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        public static string ConvertModuleNameToResourceName(string moduleName)
        {
            // Inverse of ConvertResourceNameToModuleName: a fixed module name maps back to the
            // current culture's display text, and an unknown name gives "". Both == and the
            // Ordinal comparisons used here are exact and case-sensitive.
            if (moduleName == "Firmware")
            {
                return Resources.General_Firmware;
            }
            else if (moduleName == "LanguagePack")
            {
                return Resources.General_LanguagePacks;
            }
            else if (moduleName == "VoiceAnnouncement")
            {
                return Resources.General_VoiceAnnouncements;
            }
            else if (moduleName == "CACertificates")
            {
                return Resources.General_CACertificates;
            }
            else if (moduleName == "TextToSpeech")
            {
                return Resources.General_TextToSpeechs;
            }
            else if (moduleName == "BluetoothSensorFiles")
            {
                return RFResourceRepository.PCRRFResources.General_BluetoothSensorFiles;
            }
            else if (moduleName == "WoCConfigurationFiles")
            {
                return RFResourceRepository.PCRRFResources.General_WoCConfigurationFiles;
            }
            else if (moduleName == "SymmetricKey")
            {
                return Resources.General_SymmetricKey;
            }
            else if (moduleName == "RASKey")
            {
                return Resources.General_RASKey;
            }
            else if (moduleName == "PrivacyKey")
            {
                return Resources.General_PrivacyKeys;
            }
            else if (moduleName == "OTAPKey")
            {
                return Resources.General_OTAPKeys;
            }
            else if (moduleName == "PreSharedKey")
            {
                return RFResourceRepository.PCRRFResources.General_PreSharedKey;
            }
            else if (moduleName == "SystemKey")
            {
                return Resources.General_SystemKeys;
            }
            else if (moduleName == "TELTERAHomeSet")
            {
                return Resources.General_HomeSets;
            }
            else if (moduleName == "TELTERAHomeSetEditor")
            {
                return Resources.General_HomeSetEditor;
            }
            else if (moduleName == "PBBAPKApplication")
            {
                return Resources.General_Application;
            }
            else if (moduleName == "TELTERAPassword")
            {
                return Resources.RMC_TELTERA_General_Passwords;
            }
            else if (moduleName == "ProvisioningPackage")
            {
                return Resources.General_Packages;
            }
            else if (string.Equals(moduleName, "IPProgramSystem", StringComparison.Ordinal))
            {
                return Resources.General_IPProgramSystem;
            }
            else if (string.Equals(moduleName, "PCRManageSystem", StringComparison.Ordinal))
            {
                return Resources.General_PCRManageSystem;
            }
            else if (string.Equals(moduleName, "TELTERAApplicationShortcut", StringComparison.Ordinal))
            {
                return Resources.General_ApplicationShortcut;
            }
            else if (string.Equals(moduleName, "TELTERAApplicationWidget", StringComparison.Ordinal))
            {
                return Resources.General_Widgets;
            }
            else if (moduleName == "TELTERACertificate")
            {
                return Resources.General_Certificates;
            }
            else
            {
                return string.Empty;
            }
        }

        public static AppLicenseType GetAppLicenseTypeByName(string featureName)
        {
            // A null or empty name throws ArgumentNullException with no parameter name.
            if (string.IsNullOrEmpty(featureName))
            {
                throw new ArgumentNullException();
            }

            //Android
            if (featureName.Contains("RMSERVER_RM"))
            {
                return AppLicenseType.Android;
            }
            else if (featureName.Contains("TRBOCPS_25KHZ"))
            {
                return AppLicenseType.TRBOCPS_Purchased;
            }
            else if (featureName.Contains("TRBOCPS_NPSPAC"))
            {
                return AppLicenseType.TRBOCPS_NPSPAC;
            }
            else if (featureName.Contains("TRBOCPS_RRP"))
            {
                return AppLicenseType.TRBOCPS_RRP;
            }
            else if (featureName.Contains("TRBOCPS_NONSPAINFREQ"))
            {
                return AppLicenseType.TRBOCPS_NONSPAINFREQ;
            }
            else if (featureName.Contains("TRBOCPS_NONKOREAANALOGCHAN"))
            {
                return AppLicenseType.TRBOCPS_NONKOREAANALOGCHAN;
            }
            else if (featureName == "HKP_MCS_Applications")
            {
                return AppLicenseType.HKP_MCS_Applications;
            }
            else if (featureName == "Si_Device_Wireless_Audio")
            {
                return AppLicenseType.Si_Device_Wireless_Audio;
            }
            // Any name not matched above falls back to AndroidEMEA instead of failing.
            return AppLicenseType.AndroidEMEA;
        }

        /// <summary>
        /// Log exception to File and Event
        /// </summary>
        /// <param name="e"></param>
        /// <param name="loggingLevel"></param>
        /// <param name="sourceFuncName"></param>
        public static void LogExpToFilenEvent(Exception e, LoggingLevel loggingLevel = LoggingLevel.Error, string sourceFuncName = "")
        {            
            try
            {
                // The converted level is used only to build the event-log text; the file log call
                // receives just the source name and the exception.
                LogLevel logLevel = LogUtil.ConvertLoggingLevelToLogLevel(loggingLevel);
                Logger.Log(sourceFuncName, e);

                // The event entry is written after the file log, so an exception in the file log
                // skips the event entry, and the catch below swallows it.
                var eveLogger = LogManager.GetLogger(LoggerName.RMCLoggerName);
                string combineInfo = LogUtil.GenLogEveArgs(sourceFuncName, e, logLevel);                
                eveLogger.WriteEventEntry(combineInfo, loggingLevel);
            }            
            catch
            {
                //In case exp occured during logging.
                //continue, but not write to log
            }
        }

        /// <summary>
        /// Log information to File and Event
        /// </summary>
        /// <param name="infoStr"></param>
        /// <param name="loggingLevel"></param>
        public static void LogInfoToFilenEvent(string infoStr, LoggingLevel loggingLevel = LoggingLevel.Information)
        {            
            try
            {
                LogLevel logLevel = LogUtil.ConvertLoggingLevelToLogLevel(loggingLevel);
                // With a null exception, the information text takes the place of the source name
                // in both log calls.
                Exception e=null;
                
                Logger.Log(infoStr, e);

                var eveLogger = LogManager.GetLogger(LoggerName.RMCLoggerName);
                string combineInfo = LogUtil.GenLogEveArgs(infoStr, e, logLevel);                
                eveLogger.WriteEventEntry(combineInfo, loggingLevel);
            }
            catch
            {
                //In case exp occured during logging.
                //continue, but not write to log
            }
        }

        public static string GetLicensePrefixByRegion(Pritatro.CommonCPS.Server.CommonDBConstants.RegionName region)
        {
            // Only the four licence regions have prefixes, for example LicApEurope gives "EM_";
            // any other region gives "".
            switch (region)
            {
                case RegionName.LicApAsia:
                    return "AS_";
                case RegionName.LicApEurope:
                    return "EM_";
                case RegionName.LicApLatinAmerica:
                    return "LA_";
                case RegionName.LicApNorthAmerica:
                    return "NA_";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the drag dropped files.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.DragEventArgs" /> instance containing the event data.</param>
        /// <returns></returns>
        public static List<string> GetDragDroppedFiles(DragEventArgs e, string extension)
        {
            string extensionFilter;
            var extensionFilterList = new List<string>();
            // extension must be non-empty and start with '.'; otherwise
            // ArgumentOutOfRangeException is thrown, with the value as its message.
            if (string.IsNullOrEmpty(extension) || !extension.StartsWith(".", StringComparison.Ordinal))
            {
                throw new ArgumentOutOfRangeException("extension", extension);
            }

            if (extension.Contains("|"))
            {
                // For ".a|.b" the folder pattern becomes "*.a|*.b". Folders are searched once per
                // part of that pattern, while separately dropped files are checked against each
                // extension.
                extensionFilter = extension.Replace(".", "*.");
                extensionFilterList.AddRange(extension.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
            }
            else 
            { 
                // Single extension: ".bin" gives the folder pattern "*.bin" and the file-check
                // list {".bin"}.
                extensionFilter = "*" + extension;
                extensionFilterList.Add(extension);
            }
            
            var filesTobeImported = new List<string>();
            // Only a drop that allows Copy and carries file paths is handled; anything else
            // returns an empty list.
            if (e.Effects.HasFlag(DragDropEffects.Copy) && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                foreach (string path in (Array)e.Data.GetData(DataFormats.FileDrop))
                {
                    if (!string.IsNullOrEmpty(path))
                    {
                        if (Directory.Exists(path))
                        {                            
                            foreach (string pattern in extensionFilter.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                // Dropped folders are searched recursively. Windows search
                                // patterns with a three-letter extension also match longer
                                // extensions, so "*.abc" can return "x.abcd". Results are not
                                // de-duplicated, so a file found in a folder and also dropped on
                                // its own appears twice.
                                filesTobeImported.AddRange(Directory.GetFiles(path, pattern, SearchOption.AllDirectories));
                            }
                        }
                        else if (File.Exists(path))
                        {
                            string currFileExtension = Path.GetExtension(path);

                            // The file's last extension is compared case-insensitively, so ".BIN"
                            // matches ".bin".
                            if(extensionFilterList.Any(f=>f.Equals(currFileExtension, StringComparison.OrdinalIgnoreCase)))
                            {
                                filesTobeImported.Add(path);
                            }                                                        
                        }
                    }
                }
            }

            return filesTobeImported;
        }
        #endregion

        #region TTS

        /// <summary>
        /// Generate the Language name from Id
        /// </summary>
        /// <param name="packageName">PackageName</param>
        /// <returns>String of Language Id</returns>
        public static string GenerateTTSGUIName(string packageName)
        {
            // Expects "<prefix>_<language>_<speaker>_<gender>": "PKG_en-US_Voice1_1" gives
            // language "en-US", speaker "Voice1" and gender 1. The language and speaker must not
            // contain '_', and the gender is everything after the third '_'. Missing separators
            // make Substring throw.
            int Pos = packageName.IndexOf('_');
            // currStr now starts after the first '_'
            string oStr = packageName.Substring(Pos + 1);
            // get LanguageID
            Pos = oStr.IndexOf('_');
            string lStr = oStr.Substring(0, Pos);
            // currStr now starts after the second '_'
            string aStr = oStr.Substring(Pos + 1);
            // get SpeakerName
            Pos = aStr.IndexOf('_');
            string sStr = aStr.Substring(0, Pos);
            // get Gender
            string gStr = aStr.Substring(Pos + 1);
            // The gender part must parse as a byte in the current culture; otherwise Byte.Parse
            // throws.
            byte Gen = Byte.Parse(gStr, CultureInfo.CurrentCulture);
            return GenerateTTSGUIName(lStr, sStr, Gen);
        }

        /// <summary>
        /// Generate the Language name
        /// </summary>
        /// <param name="packageName">PackageName</param>
        /// <returns>String of Language Id</returns>
        public static string GenerateTTSGUIName(string languageID, string speakerName, byte gender)
        {
            // Builds "language: speaker (gender)" from resource lookups, falling back to raw text
            // for each part.
            string title = string.Empty;

            //if language string has "-", replace it with "_"
            languageID = languageID.Replace('-', '_');
            //_ is the separate character in the resource name
            speakerName = speakerName.Replace(' ', '-');

            string genderStr = TTSLANGPACKPREFIX + gender.ToString(CultureInfo.InvariantCulture);

            //get localization string
            string localizedLanguageId = Resources.ResourceManager.GetString(TTSLANGPACKPREFIX + languageID);
            // ResourceManager.GetString returns null for a missing key, which triggers the
            // fallbacks below.
            string localizedSpeakerName = Resources.ResourceManager.GetString(TTSLANGPACKPREFIX + speakerName);
            string localizedGender = Resources.ResourceManager.GetString(genderStr);

            //fall back to original strings if the localization is not set
            if (string.IsNullOrEmpty(localizedLanguageId))
            {
                // The fallback uses the rewritten text, so an unlocalized "en-US" shows as
                // "en_US".
                localizedLanguageId = languageID;
            }

            if (string.IsNullOrEmpty(localizedSpeakerName))
            {
                localizedSpeakerName = speakerName;
            }

            if (string.IsNullOrEmpty(localizedGender))
            {
                // Without a gender resource, 0 shows as "Female" and any other number as "Male";
                // with no resources at all, the example above gives "en_US: Voice1 (Male)".
                if (gender.Equals(0))
                {
                    localizedGender = "Female";
                }
                else
                {
                    localizedGender = "Male";
                }
            }

            title = string.Format(CultureInfo.CurrentCulture, "{0}: {1} ({2})", localizedLanguageId, localizedSpeakerName, localizedGender);

            return title;
        }

        /// <summary>
        /// Search folder data into local file collection
        /// </summary>
        /// <param name="folderInfo">folder information</param>
        /// <param name="fileList">local file collection</param>
        public static void SearchFolderForFWFiles(DirectoryInfo folderInfo, List<string> fileList)
        {
            // The extension test is exact and case-sensitive, so "a.CVN" is not collected.
            string[] extensionArray = new string[] { ".cvn", ".bbf" };
            //if disk exist
            if (folderInfo.Exists)
            {
                try
                {
                    //find firmware files
                    foreach (FileInfo fileInfo in folderInfo.GetFiles())
                    {
                        if (extensionArray.Contains(fileInfo.Extension))
                        {
                            // Paths already in the list are not added again; the check is a linear
                            // search of the shared list the caller passes in.
                            if (!fileList.Contains(fileInfo.FullName))
                            {
                                fileList.Add(fileInfo.FullName);
                            }
                        }
                    }

                    //find subfolder and do recursive
                    foreach (DirectoryInfo subFolderInfo in folderInfo.GetDirectories())
                    {
                        // Recurses depth first, appending to the same list.
                        SearchFolderForFWFiles(subFolderInfo, fileList);
                    }
                }
                catch (Exception)
                {
                    //do nothing
                }
            }
        }

        /// <summary>
        /// Get the display name of the PAC infomation.
        /// </summary>
        /// <param name="pac"></param>
        /// <returns></returns>
        public static string GetDisplayNameOfPAC(PACIdentifier pac)
        {
            // Returns a fixed display string for each known PAC identifier, and "" for any other.
            switch (pac)
            {
                case PACIdentifier.PCR:
                    return "MOTOTRBO";
                case PACIdentifier.ASTRO:
                    return "APX";                
                case PACIdentifier.TELTERA:
                    return "Android";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Parse some of Android Application‘s info
        /// </summary>
        /// <param name="file"></param>
        /// <param name="name"></param>
        /// <param name="version"></param>
        /// <param name="versionCode"></param>
        /// <param name="appClassName"></param>
        public static void ParseAPKApplication(string file, out string name, out string appLabel, out string version, out int versionCode, out string appClassName, out string icon)
        {
            #region aapt command

            string packageCMD = "package";
            string versionCodeCMD = "versionCode";
            string versionNameCMD = "versionName";
            string nameCMD = "name";
            string iconPrefix = "application:";
            string appLabelCMD = "application-label:";
            string appClassNameCMD = "launchable-activity";
            string iconCMD = "icon";

            #endregion
            //aapt dump badging \XCMPRMAAVTuxInt5.apk

            if (string.IsNullOrWhiteSpace(file))
            {
                // An empty or whitespace path throws before aapt.exe is started.
                throw new ArgumentNullException();
            }

            // Every output is preset, so fields that aapt does not print come back as "" or 0.
            name = string.Empty;
            appLabel = string.Empty;
            version = string.Empty;
            versionCode = 0;
            appClassName = string.Empty;
            icon = string.Empty;

            using (var aaptProcess = new System.Diagnostics.Process())
            {
                aaptProcess.StartInfo.FileName = "aapt.exe";
                aaptProcess.StartInfo.RedirectStandardInput = true;
                aaptProcess.StartInfo.RedirectStandardOutput = true;
                aaptProcess.StartInfo.UseShellExecute = false;
                // The APK path is wrapped in quotes so paths with spaces stay one argument.
                aaptProcess.StartInfo.Arguments = string.Format(CultureInfo.InvariantCulture, " d badging \"{0}\"", file);
                // Standard output is decoded as UTF-8 so non-ASCII labels are read correctly.
                aaptProcess.StartInfo.StandardOutputEncoding = System.Text.Encoding.UTF8;

                aaptProcess.StartInfo.CreateNoWindow = true;
                aaptProcess.Start();
                using (var processStandardout = aaptProcess.StandardOutput)
                {
                    string line;
                    while ((line = processStandardout.ReadLine()) != null)
                    {
                        // For a line such as "package: name='com.x' versionCode='3'
                        // versionName='1.2'", the tokens give name "com.x", versionCode 3 and
                        // version "1.2" once the quotes are trimmed.
                        if (line.StartsWith(packageCMD, StringComparison.Ordinal))
                        {
                            foreach (var item in line.Split(' '))
                            {
                                // The name key must start the token. The version keys are matched
                                // with Contains; only tokens that start with the key parse
                                // cleanly. The order of the three checks decides which value is
                                // kept last.
                                if (item.StartsWith(nameCMD + "=", StringComparison.Ordinal))
                                {
                                    name = item.Substring(nameCMD.Length + 1).Trim('\'');
                                }

                                if (item.Contains(versionNameCMD))
                                {
                                    version = item.Substring(versionNameCMD.Length + 1).Trim('\'');
                                }

                                if (item.Contains(versionCodeCMD))
                                {
                                    // A version code that does not parse leaves versionCode at 0,
                                    // because TryParse sets its out value to 0 on failure.
                                    int.TryParse(item.Substring(versionCodeCMD.Length + 1).Trim('\''), out versionCode);
                                }
                            }
                        }

                        // Only the unqualified "application-label:" line matches, since a
                        // locale-qualified label such as "application-label-en:" does not contain
                        // that exact text; "application-label:'My App'" gives "My App".
                        if (line.Contains(appLabelCMD))
                        {
                            appLabel = line.Substring(appLabelCMD.Length).Trim('\'');
                        }

                        if (line.Contains(iconPrefix))
                        {
                            foreach (var item in line.Split(' '))
                            {
                                // For a token such as "icon='res/a.png'", the text after "icon="
                                // with the quotes trimmed gives "res/a.png"; later matching tokens
                                // and lines overwrite earlier ones.
                                if (item.Contains(iconCMD))
                                {
                                    icon = item.Substring(iconCMD.Length + 1).Trim('\'');
                                }
                            }
                        }

                        if (line.Contains(appClassNameCMD))
                        {
                            foreach (var item in line.Split(' '))
                            {
                                // For "launchable-activity: name='com.x.Main' ...", the name token
                                // gives "com.x.Main".
                                if (item.Contains(nameCMD))
                                {
                                    appClassName = item.Substring(nameCMD.Length + 1).Trim('\'');
                                }
                            }
                        }
                    }

                    // Output is read to the end before WaitForExit; this order avoids the child
                    // blocking on a full output pipe while the parent waits.
                    aaptProcess.WaitForExit();
                    aaptProcess.Close();
                    processStandardout.Close();

                }
            }
        }

        /// <summary>
        /// parse widgets from android apk file
        /// </summary>
        /// <param name="apkFile"></param>
        /// <returns>widgetInfo list</returns>
        public static List<WidgetInfo> ParseWidgetsFromAPK(string apkFile)
        {
            var widgetInfoList = new List<WidgetInfo>();
            // The resource dump's first value for an id is taken as the widget's info XML path,
            // and the manifest dump maps that id to the receiver class that declares it.
            Dictionary<string, List<string>> resourceDic = Dump_Resource_Strings(apkFile); //resource id -> (display name, preview image path, description)
            Dictionary<string, string> manifestDic = Dump_Android_Manifest(apkFile);   //resource id -> receiver class name

            foreach (string resId in manifestDic.Keys)
            {
                // Manifest ids missing from the resource dump are skipped, so only widgets whose
                // info file was found are returned.
                if (resourceDic.ContainsKey(resId))
                {
                    WidgetInfo widgetInfo = new WidgetInfo();
                    // get widget info file path
                    string resXmlPath = resourceDic[resId][0];

                    // One extra aapt run per widget dumps the info XML as a text tree.
                    using (var packageInfoStringReader = new StringReader(Run_aapt(string.Format(CultureInfo.InvariantCulture, "d xmltree \"{0}\" {1}", apkFile, resXmlPath))))
                    {
                        string readLine;
                        while ((readLine = packageInfoStringReader.ReadLine()) != null)
                        {
                            if (readLine.Contains("android:minWidth"))
                            {
                                // The text after the last "0x" on the line is parsed as
                                // hexadecimal, so a line ending in "0x1b4" gives 436; the same
                                // rule sets MinHeight.
                                widgetInfo.MinWidth = int.Parse(readLine.Substring(readLine.LastIndexOf("0x", StringComparison.Ordinal) + 2).Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                            }

                            if (readLine.Contains("minHeight"))
                            {
                                widgetInfo.MinHeight = int.Parse(readLine.Substring(readLine.LastIndexOf("0x", StringComparison.Ordinal) + 2).Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                            }

                            if (readLine.Contains("android:previewImage"))
                            {
                                // The preview reference after '@' must be a key in resourceDic,
                                // otherwise the lookup throws KeyNotFoundException; its first
                                // value becomes the image path.
                                widgetInfo.ImagePath = resourceDic[(readLine.Substring(readLine.LastIndexOf("@", StringComparison.Ordinal) + 1).Trim())][0];
                            }
                        }
                    }

                    // Each widget records the APK it came from and the receiver class found in the
                    // manifest.
                    widgetInfo.FileName = apkFile;
                    widgetInfo.ClassName = manifestDic[resId];
                    widgetInfoList.Add(widgetInfo);
                }
            }

            return widgetInfoList;
        }

        /// <summary>
        /// Dumps the android manifest file in apk. (aapt d xmltree apkname AndroidManifest.xml)
        /// </summary>
        /// <param name="apkFile"></param>
        /// <returns>resource id -> receiver class name dictionary</returns>
        private static Dictionary<string, string> Dump_Android_Manifest(string apkFile)
        {
            var manifestDic = new Dictionary<string, string>(); //resource id -> appwidget class name
            // These prefixes include exact leading spaces; the indentation fixes the nesting depth
            // in aapt's tree output, so a change in aapt's indentation would stop the matches.
            string receiverTitle = "      E:";
            string parameterTitle = "      E: receiver";
            string receiverClassNameTitle = "        A: android:name";
            string metaDataTitle = "        E: meta-data";
            string metaDataNameTitle = "          A: android:name";
            string metaDataResourceTitle = "          A: android:resource";
            using (var aaptProcess = new System.Diagnostics.Process())
            {
                aaptProcess.StartInfo.FileName = "aapt.exe";
                aaptProcess.StartInfo.RedirectStandardInput = true;
                aaptProcess.StartInfo.RedirectStandardOutput = true;
                aaptProcess.StartInfo.UseShellExecute = false;
                aaptProcess.StartInfo.Arguments = string.Format(CultureInfo.InvariantCulture, "d xmltree \"{0}\" AndroidManifest.xml", apkFile);
                aaptProcess.StartInfo.StandardOutputEncoding = System.Text.Encoding.UTF8;
                aaptProcess.StartInfo.CreateNoWindow = true;
                aaptProcess.Start();
                using (var processStandardout = aaptProcess.StandardOutput)
                {
                    string line;
                    string receiverClassName = string.Empty;
                    bool isReceiver = false;
                    bool isMetadata = false;
                    bool isAppWidetProvider = false;
                    while ((line = processStandardout.ReadLine()) != null)
                    {
                        // Any other element at the receiver's depth ends the current receiver, so
                        // flags from one receiver never carry over to the next element.
                        if (line.StartsWith(receiverTitle, StringComparison.OrdinalIgnoreCase) && !line.StartsWith(parameterTitle, StringComparison.OrdinalIgnoreCase))
                        {
                            isReceiver = false;
                            isMetadata = false;
                            isAppWidetProvider = false;
                        }

                        if (line.StartsWith(parameterTitle, StringComparison.OrdinalIgnoreCase))
                        {
                            isReceiver = true;
                        }

                        if (isReceiver && line.StartsWith(metaDataTitle, StringComparison.OrdinalIgnoreCase))
                        {
                            isMetadata = true;
                        }

                        // The widget flag is set only by a meta-data name line, under the current
                        // receiver, that names the app-widget provider.
                        if (isReceiver && isMetadata && line.StartsWith(metaDataNameTitle, StringComparison.OrdinalIgnoreCase) &&
                            line.Contains("=\"android.appwidget.provider\""))
                        {
                            isAppWidetProvider = true;
                        }

                        if (isReceiver && line.StartsWith(receiverClassNameTitle, StringComparison.OrdinalIgnoreCase))
                        {
                            // The first quoted run without spaces is the class name, and the
                            // quotes are stripped; "com.x.Widget" in quotes gives com.x.Widget.
                            Match match = Regex.Match(line, "\"\\S+\"");
                            receiverClassName = match.Value.Substring(1, match.Value.Length - 2);
                        }

                        // The resource id is recorded only after the receiver, meta-data and
                        // provider flags are all set, so the provider name line must come before
                        // the resource line.
                        if (isReceiver && isMetadata && isAppWidetProvider && line.StartsWith(metaDataResourceTitle, StringComparison.OrdinalIgnoreCase))
                        {
                            // The text after "=@" is the resource id, for example "0x7f0a0001";
                            // Dictionary.Add throws if the same id appears twice.
                            string resId = line.Substring(line.IndexOf("=@", StringComparison.OrdinalIgnoreCase) + 2).Trim();
                            manifestDic.Add(resId, receiverClassName);
                        }
                    }

                    aaptProcess.WaitForExit();
                    aaptProcess.Close();
                    processStandardout.Close();
                }

                return manifestDic;
            }
        }

        /// <summary>
        /// Dumps the android resources file in apk. (aapt d --values resources apkname)
        /// </summary>
        /// <param name="apkFile"></param>
        /// <returns>resource id-> (display name, preview image path, description) dictionary</returns>
        private static Dictionary<string, List<string>> Dump_Resource_Strings(string apkFile)
        {
            var resourceDic = new Dictionary<string, List<string>>(); //resource id-> (display name, preview image path, description)
            using (var aaptProcess = new System.Diagnostics.Process())
            {
                aaptProcess.StartInfo.FileName = "aapt.exe";
                aaptProcess.StartInfo.RedirectStandardInput = true;
                aaptProcess.StartInfo.RedirectStandardOutput = true;
                aaptProcess.StartInfo.UseShellExecute = false;
                aaptProcess.StartInfo.Arguments = string.Format(CultureInfo.InvariantCulture, "d --values resources \"{0}\"", apkFile);
                aaptProcess.StartInfo.StandardOutputEncoding = System.Text.Encoding.UTF8;
                aaptProcess.StartInfo.CreateNoWindow = true;
                aaptProcess.Start();

                // Matches resource lines for drawable or xml entries and captures their hex id in
                // either letter case; other resource types are ignored.
                var resourceIdRegex = new Regex(@"^\s+resource\s+(?<RES_ID>0x[0-9a-fA-F]+).+:(drawable/|xml/)");
                // The greedy first ".+" makes RES_VALUE the text between the last two quotes;
                // '(string8) "res/xml/info.xml"' gives "res/xml/info.xml".
                var fontPathRegex = new Regex(@"^\s+.+""(?<RES_VALUE>.+)""");
                using (var processStandardout = aaptProcess.StandardOutput)
                {
                    string line;
                    while ((line = processStandardout.ReadLine()) != null)
                    {
                        Match resourceIdMatch = resourceIdRegex.Match(line);
                        if (resourceIdMatch.Success)
                        {
                            // The value sits on the line after the id line, so that line is
                            // consumed here and is not tested as an id line itself; output that
                            // ends right after an id line stops the loop.
                            if ((line = processStandardout.ReadLine()) == null)
                            {
                                break;
                            }

                            Match fontPathMatch = fontPathRegex.Match(line);
                            if (fontPathMatch.Success)
                            {
                                string resourceName = resourceIdMatch.Groups["RES_ID"].ToString();
                                string validContent = fontPathMatch.Groups["RES_VALUE"].ToString();

                                // Values for the same id pile up in output order;
                                // ParseWidgetsFromAPK reads only index 0.
                                if (resourceDic.ContainsKey(resourceName))
                                {
                                    resourceDic[resourceName].Add(validContent);
                                }
                                else
                                {
                                    resourceDic.Add(resourceName, new List<string> { validContent });
                                }
                            }
                        }
                    }

                    aaptProcess.WaitForExit();
                    aaptProcess.Close();
                    processStandardout.Close();
                }

                return resourceDic;
            }
        }

        /// <summary>
        /// Run_aapt
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private static string Run_aapt(string param)
        {
            string result = string.Empty;
            // Whitespace-only arguments throw before aapt.exe is started; callers pass the full
            // argument string, with the APK path already quoted.
            if (string.IsNullOrWhiteSpace(param))
            {
                throw new ArgumentNullException();
            }

            using (var aaptProcess = new System.Diagnostics.Process())
            {
                aaptProcess.StartInfo.FileName = "aapt.exe";
                aaptProcess.StartInfo.RedirectStandardInput = true;
                aaptProcess.StartInfo.RedirectStandardOutput = true;
                aaptProcess.StartInfo.UseShellExecute = false;
                aaptProcess.StartInfo.Arguments = param;
                aaptProcess.StartInfo.StandardOutputEncoding = System.Text.Encoding.UTF8;
                aaptProcess.StartInfo.CreateNoWindow = true;
                aaptProcess.Start();
                using (var processStandardout = aaptProcess.StandardOutput)
                {
                    // The whole standard output is returned as one string, read to the end before
                    // waiting for the process to exit.
                    result = processStandardout.ReadToEnd();
                    aaptProcess.WaitForExit();
                    aaptProcess.Close();
                    processStandardout.Close();
                }

                return result;
            }
        }

        #endregion
    }
}
