using System;

namespace KS.Common
{
    /// <summary>Sichere Umwandlungen von Datenbank- und Eingabewerten (null und DBNull zählen als leer).</summary>
    public static class ObjectExtensions
    {
        private static bool IsNull(object o) => o == null || o is DBNull;

        public static string SafeString(this object o) => IsNull(o) ? "" : o.ToString();

        /// <summary>Ganzzahl des Werts; defaultValue bei null, DBNull oder Text, der keine Zahl ist.</summary>
        public static int SafeInt(this object o, int defaultValue = 0)
        {
            if (IsNull(o)) return defaultValue;
            if (o is int i) return i;
            if (o is string s)
            {
                if (int.TryParse(s.Trim(), out i)) return i;
                if (!double.TryParse(s, out double d)) return defaultValue;
                o = d;
            }
            try { return Convert.ToInt32(o); }
            catch (Exception) { return defaultValue; }
        }

        /// <summary>bool wie er ist, Zahlen ungleich 0 und Text "true"/"yes"/"ja"/"on" oder eine Zahl ungleich 0 sind true.</summary>
        public static bool SafeBool(this object o)
        {
            if (IsNull(o)) return false;
            if (o is bool b) return b;
            if (o is string s) return Strings.ParseBool(s);
            try { return Convert.ToDouble(o) != 0; }
            catch (Exception) { return false; }
        }

        public static bool IsNumeric(this object o)
        {
            if (IsNull(o)) return false;
            if (o is string s) return double.TryParse(s, out _);
            TypeCode t = Type.GetTypeCode(o.GetType());
            return t >= TypeCode.SByte && t <= TypeCode.Decimal;
        }

        public static bool IsDate(this object o)
        {
            if (IsNull(o)) return false;
            return o is DateTime || DateTime.TryParse(o.ToString(), out _);
        }

        public static bool IsNotNullOrEmpty(this string s) => !string.IsNullOrEmpty(s);
    }
}
