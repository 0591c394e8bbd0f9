/*
 * Holds one diary entry (an ID, a timestamp and an HTML body) and serializes it into a
 * caller-supplied XmlWriter. WriteDiaryXML writes an entry element with the ID as an attribute, a
 * timestamp child and a body child that carries a format attribute and the body text as CDATA. The
 * static WriteGeneratorEntryXML writes a separate element naming the assembly that contains Entry
 * and its version.
 */
using System;
using System.Xml;

namespace LifeSaverApp
{
	public class Entry
	{
		#region Constants
		private const string cXMLElemNameEntry = "entry";
		private const string cXMLElemNameID = "ID";
		private const string cXMLElemNameTimestamp = "timestamp";
		private const string cXMLElemNameBody = "body";
		private const string cXMLElemNameBodyFormat = "format";
		private const string cXMLElemValueBodyFormat = "HTML";
		
		private const string cXMLElemNameGeneratorEntry = "genentry";
		private const string cXMLElemNameName = "name";
		private const string cXMLElemNameVersion = "ver";
		#endregion

		/// <summary>
		/// Each instance gets a new random GUID, and because the setter is private, outside code
		/// cannot replace it.
		/// </summary>
		private Guid mEntryID = Guid.NewGuid();

		public Guid EntryID
		{
			get
			{
				return mEntryID;
			}
			private set
			{
				mEntryID = value;
			}
		}
		
		private DateTime mTimestamp;
		
		public DateTime Timestamp
		{
			get
			{
				return mTimestamp;
			}
			set
			{
				mTimestamp = value;
			}
		}
		
		public string Body { get; set; }
		
		public Entry(DateTime theTimestamp)
		{
			Timestamp = theTimestamp;
		}
		
		/// <summary>
		/// Stamps the entry with the current local time.
		/// </summary>
		public Entry() : this(DateTime.Now)
		{}
		
		public void WriteDiaryXML(XmlWriter xw)
		{
			xw.WriteStartElement(cXMLElemNameEntry);
			
			// The try/finally pairs this start element with its end element, so the element is
			// closed even when a nested write throws.
			try
			{
				xw.WriteAttributeString(cXMLElemNameID, XmlConvert.ToString(EntryID));
				
				// Unspecified mode writes the time without any time zone offset.
				xw.WriteElementString(cXMLElemNameTimestamp, XmlConvert.ToString(Timestamp, XmlDateTimeSerializationMode.Unspecified));
				
				xw.WriteStartElement(cXMLElemNameBody);
				
				try
				{
					xw.WriteAttributeString(cXMLElemNameBodyFormat, cXMLElemValueBodyFormat);
					
					// CDATA keeps the HTML markup in the body from being escaped.
					xw.WriteCData(Body);
				}
				finally { xw.WriteEndElement(); }
			}
			finally { xw.WriteEndElement(); }
		}
		
		internal static void WriteGeneratorEntryXML(XmlWriter xw)
		{
			xw.WriteStartElement(cXMLElemNameGeneratorEntry);
			
			try
			{
				// The name and version are read from the assembly that contains Entry.
				xw.WriteAttributeString(cXMLElemNameName, typeof(Entry).Assembly.GetName().Name);
				
				xw.WriteAttributeString(cXMLElemNameVersion, typeof(Entry).Assembly.GetName().Version.ToString());
			}
			finally { xw.WriteEndElement(); }
		}
	}
}
