/*
 * Limits which types the SOAP formatter may create when Utils.SoapDeserialize reads chat data. A
 * type name is resolved to a Type, and arrays are unwrapped to their element type. Only types from
 * this assembly or a fixed set of simple value types pass; any other name raises
 * SerializationException.
 */
using System;
using System.Runtime.Serialization;

namespace VelneTia.DataLayer
{
	sealed class ChatSerializationBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type type = Type.GetType(typeName);
			if (type == null && !String.IsNullOrEmpty(assemblyName))
			{
				type = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));
			}
			if (type != null && IsPermittedType(type))
			{
				return type;
			}
			throw new SerializationException(String.Format("Type '{0}' is not permitted in chat data.", typeName));
		}

		private static bool IsPermittedType(Type type)
		{
			while (type.IsArray)
			{
				type = type.GetElementType();
			}
			if (type.Assembly == typeof(ChatSerializationBinder).Assembly)
			{
				return true;
			}
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime)
				|| type == typeof(TimeSpan) || type == typeof(decimal) || type == typeof(Guid);
		}
	}
}
