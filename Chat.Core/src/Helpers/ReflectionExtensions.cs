/*
 * Reads and writes a public instance property or field chosen by name at run time, matching the
 * name without regard to case. GetMemberInfo tries a property first and falls back to a field,
 * returning null when neither exists. In that case both public methods throw an Exception whose
 * message is the literal text memberName.
 */
using Cirrious.CrossCore;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using BindingFlags = Cirrious.CrossCore.BindingFlags;

namespace Chat.Core.Helpers
{
    public static class ReflectionExtensions
    {
        public static object GetMemberValue(this object obj, string memberName)
        {
            MemberInfo info = GetMemberInfo(obj, memberName);
            if (info == null)
            {
                throw new Exception("memberName");
            }

            if (info is PropertyInfo)
                return info.As<PropertyInfo>().GetValue(obj, null);

            if (info is FieldInfo)
                return info.As<FieldInfo>().GetValue(obj);

            throw new Exception();
        }

        public static object SetMemberValue(this object obj, string memberName, object newValue)
        {
            MemberInfo info = GetMemberInfo(obj, memberName);

            if (info == null)
            {
                throw new Exception("memberName");
            }

            // Reads the old value first so it can be returned: for example, setting a Name
            // property that holds "a" through "name" to "b" returns "a".
            object oldValue = GetMemberValue(obj, memberName);

            if (info is PropertyInfo)
                info.As<PropertyInfo>().SetValue(obj, newValue, null);
            else if (info is FieldInfo)
                info.As<FieldInfo>().SetValue(obj, newValue);
            else
            {
                throw new Exception();
            }

            return oldValue;
        }

        static MemberInfo GetMemberInfo(object obj, string memberName)
        {
            // Each list holds the single lookup result, and filtering out null leaves it empty
            // when the member is missing; a property therefore wins over a field with the same
            // name.
            List<PropertyInfo> pinfos = new List<PropertyInfo>{
                obj.GetType().GetProperty(memberName,
                    (BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance))
            };
            pinfos = pinfos.Where(i => i != null).ToList();
            if (pinfos.Count > 0)
            {
                return pinfos[0];
            }

            List<FieldInfo> finfos = new List<FieldInfo>{
                obj.GetType().GetField(memberName,
                    (BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance)) };
            finfos = finfos.Where(i => i != null).ToList();
            if (finfos.Count == 0)
            {
                return null;
            }

            return finfos[0];
        }

        /// <summary>
        /// A plain cast that throws InvalidCastException on a type mismatch; DebuggerHidden keeps
        /// the debugger from stepping into it.
        /// </summary>
        [DebuggerHidden]
        static T As<T>(this object obj)
        {
            return (T)obj;
        }
    }
}
