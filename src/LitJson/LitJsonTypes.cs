/*
 * Shared LitJson types: an internal Condition enum, exporter and importer delegates in both an
 * untyped internal form and a generic public form, the IJsonWrapper contract for a dynamic JSON
 * value, and the token and value-kind enums.
 */
using System.Collections;
using System.Collections.Specialized;

namespace LitJson {
	internal enum Condition {
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value,
	}

	internal delegate void ExporterFunc(object obj, JsonWriter writer);
	public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

	internal delegate object ImporterFunc(object input);
	public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

	/// <summary>
	/// Inherits both list and dictionary interfaces so one wrapper can stand for a JSON array or
	/// object; the Is flags and Get/Set pairs cover the scalar kinds, and GetJsonType/SetJsonType
	/// read and set its kind.
	/// </summary>
	public interface IJsonWrapper : IList, ICollection, IDictionary, IEnumerable, IOrderedDictionary {
		bool IsArray { get; }
		bool IsBoolean { get; }
		bool IsDouble { get; }
		bool IsInt { get; }
		bool IsLong { get; }
		bool IsObject { get; }
		bool IsString { get; }
		bool GetBoolean();
		double GetDouble();
		int GetInt();
		JsonType GetJsonType();
		long GetLong();
		string GetString();
		void SetBoolean(bool val);
		void SetDouble(double val);
		void SetInt(int val);
		void SetJsonType(JsonType type);
		void SetLong(long val);
		void SetString(string val);
		string ToJson();
		void ToJson(JsonWriter writer);
	}

	/// <summary>
	/// Unlike JsonType, this covers structural events such as PropertyName and ArrayEnd, and it has
	/// a Null member that JsonType lacks.
	/// </summary>
	public enum JsonToken {
		None,
		ObjectStart,
		PropertyName,
		ObjectEnd,
		ArrayStart,
		ArrayEnd,
		Int,
		Long,
		Double,
		String,
		Boolean,
		Null,
	}

	public enum JsonType {
		None,
		Object,
		Array,
		String,
		Int,
		Long,
		Double,
		Boolean,
	}
}
