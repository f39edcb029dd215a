/*
 * Converts objects to and from XML text with XmlSerializer. When no type is given, deserialization
 * assumes a DataSet.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Serialization;


public class C_Serialization
{
	/// <summary>
	/// Serializes a sepcified object and returns string
	/// </summary>
	/// <returns>XML in string</returns>
	/// <remarks>Object has to have at least one serializable member</remarks>
	public static string Serialize( object obj )
	{
		// Uses the runtime type, so a derived object is written with its own members; that type
		// needs a public parameterless constructor.
		Type type = obj.GetType();
		XmlSerializer xs = new XmlSerializer(type);
		StringWriter s = new StringWriter();

		xs.Serialize(s, obj);
		string str = s.ToString();
		s.Close();

		return str;
	}

	/// <summary>
	/// Deserializes a DataSet from XML string
	/// </summary>
	/// <param name="data">XML in string</param>
	/// <returns>deserialized object</returns>
	public static object Deserialize( string data )
	{
		return Deserialize( data, typeof( DataSet ) );
	}

	/// <summary>
	/// Deserializes an object of the given type from XML string
	/// </summary>
	/// <param name="data">XML in string</param>
	/// <returns>deserialized object</returns>
	public static object Deserialize( string data, Type  objectType )
	{
		object obj = null;
		// A null string returns null without any parsing.
		if ( data != null )
		{
			StringReader stream = new StringReader( data );
			XmlReaderSettings settings = new XmlReaderSettings();
			// Prohibit makes any input that contains a DOCTYPE throw an XmlException, and the null
			// resolver keeps external resources from being loaded.
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			XmlReader reader = XmlReader.Create( stream, settings );
			XmlSerializer xs = new XmlSerializer( objectType );
			obj = xs.Deserialize( reader );
			reader.Close();
			stream.Close();
		}
		return obj;
	}

	public static DataSet DeserialiseDataSet( string data )
	{
		// Gives null when data is null.
		return Deserialize( data ) as DataSet;
	}

	/// <summary>
	/// Helper class that defines a key and value pair that are serializable using the
	/// XmlSerializer class.
	/// </summary>
	/// <typeparam name="TKey"></typeparam>
	/// <typeparam name="TValue"></typeparam>
	[Serializable()]
	public class SerializableKeyValuePair<TKey, TValue>
	{
		#region Constructors

		/// <summary>
		/// XmlSerializer calls this parameterless constructor and then sets Key and Value. Unlike
		/// KeyValuePair, whose read-only properties it skips, both properties here can be set, so
		/// both are written and read back.
		/// </summary>
		public SerializableKeyValuePair()
		{ }

		public SerializableKeyValuePair( TKey key, TValue value )
		{
			this.Key = key;
			this.Value = value;
		}
		#endregion

		#region Public Properties

		public TKey Key { get; set; }
		public TValue Value { get; set; }

		#endregion
	}

}
