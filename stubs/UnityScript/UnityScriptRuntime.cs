// Stands in for Unity's UnityScript.Lang / Boo.Lang runtime (Array, Extensions, UnityBuiltins, RuntimeServices), written from the game's calls.
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityScript.Lang
{
    // JavaScript-like untyped list, as UnityScript's Array.
    public class Array : CollectionBase
    {
        public Array() { }
        public Array(int length) { for (int i = 0; i < length; i++) InnerList.Add(null); }
        public Array(params object[] items) { if (items != null) InnerList.AddRange(items); }
        public Array(System.Array items) { if (items != null) foreach (object o in items) InnerList.Add(o); }

        public static implicit operator Array(System.Array items) => items == null ? null : new Array(items);

        protected override void OnValidate(object value) { }

        public object this[int index]
        {
            get => InnerList[index];
            set { while (InnerList.Count <= index) InnerList.Add(null); InnerList[index] = value; }
        }

        public int length
        {
            get => InnerList.Count;
            set
            {
                if (value < 0) throw new ArgumentOutOfRangeException(nameof(value));
                if (value < InnerList.Count) InnerList.RemoveRange(value, InnerList.Count - value);
                else while (InnerList.Count < value) InnerList.Add(null);
            }
        }

        public int Push(object value) { InnerList.Add(value); return InnerList.Count; }
        public int push(object value) => Push(value);
        public int Add(object value) { InnerList.Add(value); return InnerList.Count; }
        public int Unshift(params object[] items) { InnerList.InsertRange(0, items ?? new object[] { null }); return InnerList.Count; }

        public object Shift()
        {
            if (InnerList.Count == 0) return null;
            object o = InnerList[0]; InnerList.RemoveAt(0); return o;
        }
        public object shift() => Shift();

        public object Pop()
        {
            if (InnerList.Count == 0) return null;
            object o = InnerList[InnerList.Count - 1]; InnerList.RemoveAt(InnerList.Count - 1); return o;
        }
        public object pop() => Pop();

        public void Remove(object value) => InnerList.Remove(value);
        public void Insert(int index, object value) => InnerList.Insert(index, value);
        public bool Contains(object value) => InnerList.Contains(value);
        public int IndexOf(object value) => InnerList.IndexOf(value);

        public string join(string separator)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < InnerList.Count; i++)
            {
                if (i > 0) sb.Append(separator);
                sb.Append(InnerList[i]?.ToString());
            }
            return sb.ToString();
        }
        public string Join(string separator) => join(separator);
        public override string ToString() => join(",");

        public Array Concat(params ICollection[] others)
        {
            var r = new Array();
            r.InnerList.AddRange(InnerList);
            if (others != null) foreach (ICollection c in others) if (c != null) r.InnerList.AddRange(c);
            return r;
        }

        public Array Slice(int start, int end)
        {
            int n = InnerList.Count;
            if (start < 0) start = Math.Max(0, n + start);
            if (end < 0) end = n + end;
            start = Math.Min(start, n); end = Math.Min(end, n);
            var r = new Array();
            if (end > start) r.InnerList.AddRange(InnerList.GetRange(start, end - start));
            return r;
        }

        public Array Splice(int index, int howMany, params object[] items)
        {
            int n = InnerList.Count;
            if (index < 0) index = Math.Max(0, n + index);
            index = Math.Min(index, n);
            howMany = Math.Max(0, Math.Min(howMany, n - index));
            var removed = new Array();
            removed.InnerList.AddRange(InnerList.GetRange(index, howMany));
            InnerList.RemoveRange(index, howMany);
            if (items != null) InnerList.InsertRange(index, items);
            return removed;
        }

        public void Sort() => InnerList.Sort();
        public void Sort(IComparer comparer) => InnerList.Sort(comparer);
        public void Reverse() => InnerList.Reverse();

        public System.Array ToBuiltin(Type type) => InnerList.ToArray(type);
    }

    public static class Extensions
    {
        public static int get_length(System.Array a) => a.Length;
        public static int get_length(string s) => s.Length;
    }

    public static class UnityBuiltins
    {
        static readonly Regex IntPrefix = new Regex(@"^\s*([+-]?\d+)", RegexOptions.CultureInvariant);
        static readonly Regex FloatPrefix = new Regex(@"^\s*([+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?)", RegexOptions.CultureInvariant);

        public static int parseInt(string value)
        {
            if (value == null) return 0;
            Match m = IntPrefix.Match(value);
            if (!m.Success) return 0;
            double d = double.Parse(m.Groups[1].Value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
            return d >= int.MaxValue ? int.MaxValue : d <= int.MinValue ? int.MinValue : (int)d;
        }
        public static int parseInt(int value) => value;
        public static int parseInt(float value) => (int)value;
        public static int parseInt(double value) => (int)value;
        public static int parseInt(object value) => value switch
        {
            null => 0,
            string s => parseInt(s),
            IConvertible c when NumericTypes.IsNumeric(c) => (int)c.ToDouble(CultureInfo.InvariantCulture),
            _ => parseInt(value.ToString()),
        };

        public static float parseFloat(string value)
        {
            if (value == null) return 0f;
            Match m = FloatPrefix.Match(value);
            if (!m.Success) return 0f;
            return (float)double.Parse(m.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
        public static float parseFloat(int value) => value;
        public static float parseFloat(float value) => value;
        public static float parseFloat(double value) => (float)value;
        public static float parseFloat(object value) => value switch
        {
            null => 0f,
            string s => parseFloat(s),
            IConvertible c when NumericTypes.IsNumeric(c) => c.ToSingle(CultureInfo.InvariantCulture),
            _ => parseFloat(value.ToString()),
        };
    }

    internal static class NumericTypes
    {
        internal static bool IsNumeric(IConvertible c) => IsNumeric(c.GetTypeCode());
        internal static bool IsNumeric(TypeCode t) => t >= TypeCode.SByte && t <= TypeCode.Decimal;
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        static bool IsNumeric(object o) => o is IConvertible c && UnityScript.Lang.NumericTypes.IsNumeric(c);

        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (ReferenceEquals(lhs, rhs)) return true;
            if (lhs == null) return rhs.Equals(null);
            if (rhs == null) return lhs.Equals(null);
            if (IsNumeric(lhs) && IsNumeric(rhs))
            {
                var l = (IConvertible)lhs; var r = (IConvertible)rhs;
                TypeCode lt = l.GetTypeCode(), rt = r.GetTypeCode();
                if (lt == TypeCode.Single || lt == TypeCode.Double || rt == TypeCode.Single || rt == TypeCode.Double)
                    return l.ToDouble(CultureInfo.InvariantCulture) == r.ToDouble(CultureInfo.InvariantCulture);
                return l.ToDecimal(CultureInfo.InvariantCulture) == r.ToDecimal(CultureInfo.InvariantCulture);
            }
            if (lhs is System.Array la && rhs is System.Array ra)
            {
                if (la.Length != ra.Length) return false;
                var le = la.GetEnumerator(); var re = ra.GetEnumerator();
                while (le.MoveNext() && re.MoveNext()) if (!EqualityOperator(le.Current, re.Current)) return false;
                return true;
            }
            return lhs.Equals(rhs) || rhs.Equals(lhs);
        }

        public static bool ToBool(object value)
        {
            switch (value)
            {
                case null: return false;
                case bool b: return b;
                case string s: return s.Length > 0;
            }
            if (IsNumeric(value)) return ((IConvertible)value).ToDouble(CultureInfo.InvariantCulture) != 0;
            for (Type t = value.GetType(); t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly))
                    if ((m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == typeof(bool) && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                        return (bool)m.Invoke(null, new[] { value });
            return true;
        }

        static IConvertible Numeric(object value)
        {
            if (value is IConvertible c && (IsNumeric(value) || c.GetTypeCode() == TypeCode.Boolean || c.GetTypeCode() == TypeCode.Char)) return c;
            throw new InvalidCastException("Cannot unbox " + (value?.GetType().FullName ?? "null") + " as a number.");
        }

        public static int UnboxInt32(object value) => value is int i ? i : Numeric(value).ToInt32(CultureInfo.InvariantCulture);
        public static float UnboxSingle(object value) => value is float f ? f : Numeric(value).ToSingle(CultureInfo.InvariantCulture);
        public static double UnboxDouble(object value) => value is double d ? d : Numeric(value).ToDouble(CultureInfo.InvariantCulture);
        public static bool UnboxBoolean(object value) => value is bool b ? b : Numeric(value).ToBoolean(CultureInfo.InvariantCulture);
    }
}
