// Replacement for the Boo and UnityScript runtime helpers that the converted scripts call (Boo.Lang
// is not served by NuGet): like Boo's own runtime, they reach public members by name.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static void SetProperty(object target, string name, object value)
		{
			Type type = target.GetType();
			PropertyInfo property = type.GetProperty(name);
			FieldInfo field = type.GetField(name);
			if (property != null) property.SetValue(target, Coerce(value, property.PropertyType));
			else if (field != null) field.SetValue(target, Coerce(value, field.FieldType));
			else throw new MissingMemberException(type.Name, name);
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return toType == typeof(string) ? value.ToString() : Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}

		public static int UnboxInt32(object value) => Convert.ToInt32(value, CultureInfo.InvariantCulture);

		public static bool UnboxBoolean(object value) => Convert.ToBoolean(value, CultureInfo.InvariantCulture);

		public static float UnboxSingle(object value) => Convert.ToSingle(value, CultureInfo.InvariantCulture);

		/// <summary>
		/// Indexes the target itself (an empty name) with the one index given.
		/// </summary>
		public static object GetSlice(object target, string name, object[] args) => ((IList)target)[UnboxInt32(args[0])];

		/// <summary>
		/// op_Multiply and op_Subtraction on numbers: two ints give an int, a float a float, a
		/// double a double.
		/// </summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (lhs is double || rhs is double) return Apply(operatorName, Convert.ToDouble(lhs), Convert.ToDouble(rhs));
			if (lhs is float || rhs is float) return (float)Apply(operatorName, Convert.ToSingle(lhs), Convert.ToSingle(rhs));
			return (int)Apply(operatorName, Convert.ToInt32(lhs), Convert.ToInt32(rhs));
		}

		private static double Apply(string operatorName, double lhs, double rhs)
		{
			switch (operatorName)
			{
				case "op_Multiply": return lhs * rhs;
				case "op_Subtraction": return lhs - rhs;
				default: throw new MissingMethodException("operator", operatorName);
			}
		}

		public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name)
		{
			Type type = target.GetType();
			PropertyInfo property = type.GetProperty(name);
			FieldInfo field = type.GetField(name);
			if (property != null) return property.GetValue(target);
			if (field != null) return field.GetValue(target);
			throw new MissingMemberException(type.Name, name);
		}

		/// <summary>
		/// Calls the public method that fits the arguments; a Type target stands for its static
		/// methods. Arguments past the fixed ones may fill a params array.
		/// </summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			Type type = target as Type ?? target.GetType();
			object instance = target is Type ? null : target;
			foreach (MethodInfo method in type.GetMethods().Where(m => m.Name == name && m.IsStatic == (instance == null)))
			{
				object[] fitted = Fit(method.GetParameters(), args);
				if (fitted != null) return method.Invoke(instance, fitted);
			}
			throw new MissingMethodException(type.Name, name);
		}

		private static object[] Fit(ParameterInfo[] parameters, object[] args)
		{
			bool Fits(int i) => parameters[i].ParameterType.IsInstanceOfType(args[i]);
			if (parameters.Length == args.Length && Enumerable.Range(0, args.Length).All(Fits)) return args;
			int fixedCount = parameters.Length - 1;
			if (fixedCount < 0 || args.Length < fixedCount || !parameters[fixedCount].IsDefined(typeof(ParamArrayAttribute))) return null;
			Type element = parameters[fixedCount].ParameterType.GetElementType();
			Array rest = Array.CreateInstance(element, args.Length - fixedCount);
			for (int i = 0; i < rest.Length; i++)
			{
				if (!element.IsInstanceOfType(args[fixedCount + i])) return null;
				rest.SetValue(args[fixedCount + i], i);
			}
			return Enumerable.Range(0, fixedCount).All(Fits) ? args.Take(fixedCount).Append(rest).ToArray() : null;
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) => int.Parse(value, CultureInfo.InvariantCulture);
	}
}
