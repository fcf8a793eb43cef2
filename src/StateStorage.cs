/*
 * Persists any XML-serializable value in PlayerPrefs under a key. SaveData serializes the value to
 * XML, encodes it as UTF-8, then Base64; LoadData reverses those steps and returns default(T) when
 * the key is absent.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using PrireLin.Log;

public class StateStorage
{
	public static T LoadData<T>(string key)
	{
		if (PlayerPrefs.HasKey(key))
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			byte[] xmlBytes = System.Convert.FromBase64String(PlayerPrefs.GetString(key));
			string xml = Encoding.UTF8.GetString(xmlBytes);
			StringReader sr = new StringReader(xml);
			XmlReaderSettings settings = new XmlReaderSettings();
			// With no resolver set, the reader does not load external entities or DTDs that the
			// stored XML refers to.
			settings.XmlResolver = null;
			XmlReader reader = XmlReader.Create(sr, settings);
			return (T)serializer.Deserialize(reader);
		}
		return default(T);
	}

	public static bool HasData(string key)
	{
        // Unlike LoadData, this also treats a key holding an empty string as no data.
        return PlayerPrefs.HasKey(key) && !string.IsNullOrEmpty(PlayerPrefs.GetString(key));
	}

	public static void SaveData<T>(string key, T source)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		StringWriter writer = new StringWriter();
		serializer.Serialize(writer, source);
		byte[] xmlBytes = Encoding.UTF8.GetBytes(writer.ToString());
		PlayerPrefs.SetString(key, System.Convert.ToBase64String(xmlBytes, 0, xmlBytes.Length));
	}

	public static void ClearData(string key)
	{
		PlayerPrefs.DeleteKey(key);
	}
}
