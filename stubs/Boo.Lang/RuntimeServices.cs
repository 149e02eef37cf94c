// Stand-in for the Boo runtime (Boo.Lang, Boo.Lang.Runtime), which no package serves.
// It holds only the late-bound calls the scripts in src/ make: members by name, slices,
// binary operators, equality, truth and conversions, done with reflection.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang
{
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy;

        public static object GetProperty(object target, string name)
        {
            if (target == null) throw new NullReferenceException("GetProperty '" + name + "' on null");
            var type = target.GetType();
            var field = type.GetField(name, Members);
            if (field != null) return field.GetValue(target);
            var property = type.GetProperty(name, Members);
            if (property != null) return property.GetValue(target);
            throw new MissingMemberException(type.Name, name);
        }

        public static object SetProperty(object target, string name, object value)
        {
            if (target == null) throw new NullReferenceException("SetProperty '" + name + "' on null");
            var type = target.GetType();
            var field = type.GetField(name, Members);
            if (field != null)
            {
                field.SetValue(target, Coerce(value, field.FieldType));
                return value;
            }
            var property = type.GetProperty(name, Members);
            if (property != null)
            {
                property.SetValue(target, Coerce(value, property.PropertyType));
                return value;
            }
            throw new MissingMemberException(type.Name, name);
        }

        /// <summary>target.name[args], or target[args] itself when name is empty.</summary>
        public static object GetSlice(object target, string name, object[] args)
        {
            var list = string.IsNullOrEmpty(name) ? target : GetProperty(target, name);
            if (list == null) throw new NullReferenceException("GetSlice on null");
            if (list is Array array) return array.GetValue(Indexes(args, args.Length));
            if (list is IList ilist && args.Length == 1) return ilist[Convert.ToInt32(args[0])];
            return Indexer(list, args.Length).GetValue(list, Converted(Indexer(list, args.Length), args, args.Length));
        }

        /// <summary>target.name[args] = value, the value being the last argument.</summary>
        public static object SetSlice(object target, string name, object[] args)
        {
            var list = string.IsNullOrEmpty(name) ? target : GetProperty(target, name);
            if (list == null) throw new NullReferenceException("SetSlice on null");
            int count = args.Length - 1;
            var value = args[count];
            if (list is Array array)
            {
                array.SetValue(Coerce(value, array.GetType().GetElementType()), Indexes(args, count));
                return value;
            }
            if (list is IList ilist && count == 1)
            {
                ilist[Convert.ToInt32(args[0])] = value;
                return value;
            }
            var indexer = Indexer(list, count);
            indexer.SetValue(list, Coerce(value, indexer.PropertyType), Converted(indexer, args, count));
            return value;
        }

        static int[] Indexes(object[] args, int count)
        {
            var indexes = new int[count];
            for (int i = 0; i < count; i++) indexes[i] = Convert.ToInt32(args[i]);
            return indexes;
        }

        static PropertyInfo Indexer(object list, int count)
        {
            foreach (var property in list.GetType().GetProperties(Members))
                if (property.GetIndexParameters().Length == count) return property;
            throw new MissingMemberException(list.GetType().Name, "indexer");
        }

        static object[] Converted(PropertyInfo indexer, object[] args, int count)
        {
            var parameters = indexer.GetIndexParameters();
            var converted = new object[count];
            for (int i = 0; i < count; i++) converted[i] = Coerce(args[i], parameters[i].ParameterType);
            return converted;
        }

        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            if (operatorName == "op_Addition" && (lhs is string || rhs is string))
                return string.Concat(Text(lhs), Text(rhs));
            if (IsNumber(lhs) && IsNumber(rhs)) return Arithmetic(operatorName, lhs, rhs);
            var method = UserOperator(operatorName, lhs, rhs);
            if (method == null)
                throw new InvalidOperationException(operatorName + " is not defined for " + Describe(lhs) + " and " + Describe(rhs));
            var parameters = method.GetParameters();
            return method.Invoke(null, new[] { Coerce(lhs, parameters[0].ParameterType), Coerce(rhs, parameters[1].ParameterType) });
        }

        /// <summary>
        /// Numbers get only six operators here: greater, less, plus, minus, times and divide. Any
        /// other, such as op_Modulus or op_GreaterThanOrEqual, throws InvalidOperationException,
        /// whereas the Boo runtime computes them.
        /// </summary>
        static object Arithmetic(string operatorName, object lhs, object rhs)
        {
            double a = Convert.ToDouble(lhs), b = Convert.ToDouble(rhs);
            switch (operatorName)
            {
                case "op_GreaterThan": return a > b;
                case "op_LessThan": return a < b;
            }
            var kind = Promoted(lhs, rhs);
            bool whole = kind == TypeCode.Int32 || kind == TypeCode.Int64;
            double result = operatorName switch
            {
                "op_Addition" => a + b,
                "op_Subtraction" => a - b,
                "op_Multiply" => a * b,
                // Whole numbers divide as whole numbers, dropping the remainder.
                "op_Division" => whole ? Convert.ToInt64(lhs) / Convert.ToInt64(rhs) : a / b,
                _ => throw new InvalidOperationException(operatorName),
            };
            return kind switch
            {
                TypeCode.Single => (object)(float)result,
                TypeCode.Int32 => (object)(int)result,
                TypeCode.Int64 => (object)(long)result,
                _ => (object)result,
            };
        }

        static TypeCode Promoted(object lhs, object rhs)
        {
            var a = Type.GetTypeCode(lhs.GetType());
            var b = Type.GetTypeCode(rhs.GetType());
            if (a == TypeCode.Double || b == TypeCode.Double || a == TypeCode.Decimal || b == TypeCode.Decimal) return TypeCode.Double;
            if (a == TypeCode.Single || b == TypeCode.Single) return TypeCode.Single;
            if (a == TypeCode.Int64 || b == TypeCode.Int64 || a == TypeCode.UInt64 || b == TypeCode.UInt64 || a == TypeCode.UInt32 || b == TypeCode.UInt32) return TypeCode.Int64;
            return TypeCode.Int32;
        }

        static MethodInfo UserOperator(string operatorName, object lhs, object rhs)
        {
            foreach (var type in new[] { lhs?.GetType(), rhs?.GetType() })
            {
                if (type == null) continue;
                foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
                {
                    if (method.Name != operatorName) continue;
                    var parameters = method.GetParameters();
                    if (parameters.Length == 2 && Fits(lhs, parameters[0].ParameterType) && Fits(rhs, parameters[1].ParameterType))
                        return method;
                }
            }
            return null;
        }

        static bool Fits(object value, Type type)
        {
            if (value == null) return !type.IsValueType;
            return type.IsInstanceOfType(value) || (IsNumber(value) && IsNumericType(type));
        }

        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (ReferenceEquals(lhs, rhs)) return true;
            if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            var method = UserOperator("op_Equality", lhs, rhs);
            if (method != null) return (bool)method.Invoke(null, new[] { lhs, rhs });
            if (lhs == null || rhs == null) return false;
            return lhs.Equals(rhs);
        }

        public static bool ToBool(object value)
        {
            if (value == null) return false;
            if (value is bool b) return b;
            if (IsNumber(value)) return Convert.ToDouble(value) != 0;
            if (value is string s) return s.Length > 0;
            foreach (var method in value.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
                if (method.Name == "op_Implicit" && method.ReturnType == typeof(bool) && method.GetParameters().Length == 1
                    && method.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                    return (bool)method.Invoke(null, new[] { value });
            return true;
        }

        /// <summary>The value converted to the type: numbers between numeric types, anything to object.</summary>
        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType == typeof(object) || toType.IsInstanceOfType(value)) return value;
            if (IsNumber(value) && IsNumericType(toType))
            {
                // A fraction going to a whole type is cut off, as a cast does.
                if (IsWhole(toType) && !IsWhole(value.GetType())) value = Math.Truncate(Convert.ToDouble(value));
                return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
            }
            if (toType == typeof(string)) return Text(value);
            if (toType == typeof(bool)) return ToBool(value);
            throw new InvalidCastException("Cannot coerce " + Describe(value) + " to " + toType.Name);
        }

        public static int UnboxInt32(object value) => Convert.ToInt32(value, CultureInfo.InvariantCulture);

        public static float UnboxSingle(object value) => Convert.ToSingle(value, CultureInfo.InvariantCulture);

        public static string op_Addition(string lhs, string rhs) => string.Concat(lhs, rhs);

        public static string op_Addition(string lhs, object rhs) => string.Concat(lhs, Text(rhs));

        static string Text(object value) => Convert.ToString(value, CultureInfo.InvariantCulture);

        static bool IsNumber(object value) => value != null && IsNumericType(value.GetType());

        static bool IsNumericType(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
            }
            return false;
        }

        static bool IsWhole(Type type)
        {
            var code = Type.GetTypeCode(type);
            return code != TypeCode.Single && code != TypeCode.Double && code != TypeCode.Decimal;
        }

        static string Describe(object value) => value == null ? "null" : value.GetType().Name;
    }
}
