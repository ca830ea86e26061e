using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Teltetia.Framework.Xml
{
	/// <summary>
	/// This is the GenericXMLStreamer. 
	/// This class is intended to be able to take a class (T) and 
	/// serialize and deserialize it from/to an XML file.
	/// </summary>
	public static class GenericXmlStreamer
	{
		/// <summary>
		/// Writes obj as XML to filePath and returns true only when the whole write finished. File,
		/// path and serializer failures are caught and give false, with nothing logged.
		/// </summary>
		public static bool RunSerialization<T>(T obj, string filePath) where T :class
		{
			bool success = false;

			try
			{
				XmlSerializer xmlSer = new XmlSerializer(typeof(T));
				// StreamWriter overwrites an existing file at filePath rather than appending to
				// it.
				TextWriter wFile = new StreamWriter(filePath);
				xmlSer.Serialize(wFile, obj);
				// Close is skipped when Serialize throws, so the file handle stays open until the
				// writer is finalized.
				wFile.Close();
				success = true;
            }
            catch (DirectoryNotFoundException)
            {
            }
            catch (ArgumentNullException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (PathTooLongException)
            {
            }
            catch (IOException)
            {
            }
            catch ( InvalidOperationException )
            {
            }

			return success;
        }

		/// <summary>
		/// Serializes obj into a new MemoryStream, or returns null when serialization fails. Only
		/// the InvalidOperationException case writes anything to the console.
		/// </summary>
		public static MemoryStream RunSerialization<T>(T obj) where T : class
		{
			MemoryStream stream = null;

			try
			{
				stream = new MemoryStream();
				XmlSerializer xmlSer = new XmlSerializer(typeof(T));
				TextWriter wFile = new StreamWriter(stream);
				xmlSer.Serialize(wFile, obj);
				// The writer is flushed rather than closed, so the MemoryStream stays open and is
				// returned positioned at its start for reading.
				wFile.Flush();
				stream.Position = 0;
			}
			catch (DirectoryNotFoundException)
			{
				stream = null;
			}
			catch (ArgumentNullException)
			{
				stream = null;
			}
			catch (ArgumentException)
			{
				stream = null;
			}
			catch (UnauthorizedAccessException)
			{
				stream = null;
			}
			catch (PathTooLongException)
			{
				stream = null;
			}
			catch (IOException)
			{
				stream = null;
			}
			catch ( InvalidOperationException e )
			{
				Console.WriteLine( e.ToString() );
				stream = null;
			}

			return stream;
		}

		/// <summary>
		/// This method will create an XML serializer and return a byte array after trying the serialization.
		/// </summary>
		/// <typeparam name="T">The class that we want to serialize.</typeparam>
		/// <param name="obj">The instance of the class to store.</param>
		public static byte[] RunSerializationToBytes<T>( T obj) where T : class
		{
			byte[] bytesToReturn = null;

			// A null stream from a failed serialization leaves the result null. The using block
			// accepts a null value and simply skips disposal.
			using ( MemoryStream stream = RunSerialization(obj) )
			{
				if (stream != null)
				{
					bytesToReturn = stream.ToArray();
				}
			}

			return bytesToReturn;
		}
		/// <summary>
		/// This method will create an XML serializer and deserialize the given XML text.
		/// </summary>
		/// <typeparam name="T">The class that we want to deserialize.</typeparam>
		/// <param name="xml">The XML text to read.</param>
		public static T DeserializeXml<T>( string xml)
			where T : class, new()
		{
			if ( String.IsNullOrEmpty( xml ) == false )
			{
				try
				{
					TextReader stream = new StringReader( xml );
					XmlSerializer xmlSer = new XmlSerializer( typeof(T) );
					T obj = xmlSer.Deserialize( stream ) as T;
					stream.Close();
					return obj;
				}
				catch ( ArgumentNullException )
				{
				}
				catch ( InvalidOperationException e )
				{
					Console.WriteLine( e.ToString() );
				}
			}
			return default( T );
		}

		/// <summary>
		/// This routine deserializes an instance of T from an XML file.
		/// </summary>
		public static T RunDeSerialization<T>(string filePath) 
			where T : class , new()
		{
			try
			{
				if ( File.Exists( filePath ) == true )
				{
					TextReader stream = new StreamReader( filePath );
					XmlSerializer xmlSer = new XmlSerializer(typeof(T));
					T tmpObj = xmlSer.Deserialize(stream) as T;
					stream.Close();
					return tmpObj;
				}
				else
				{
					return null;
				}
			}
			catch (DirectoryNotFoundException)
			{
			}
			catch ( ArgumentNullException )
			{
			}
			catch ( ArgumentException )
			{
			}
			catch ( FileNotFoundException )
			{
			}
			catch ( IOException )
			{
			}
			catch ( InvalidOperationException )
			{
			}

			return default( T );
		}

		/// <summary>
		/// A null array throws ArgumentNullException from the MemoryStream constructor, before the
		/// try block in the Stream overload can catch it.
		/// </summary>
		public static T RunDeSerialization<T>(byte[] bytes)
			where T : class, new()
		{
			return RunDeSerialization<T>( new MemoryStream( bytes ) );
		}

		public static T RunDeSerialization<T>(Stream stream)
			where T : class, new()
		{
			try
			{
				XmlSerializer xmlSer = new XmlSerializer( typeof( T ) );
				// This instance is never used; the result comes only from Deserialize. Because of
				// the new() constraint, T must still have a public parameterless constructor.
				T obj = new T();
				TextReader sr = new StreamReader( stream );
				T tmpObj = xmlSer.Deserialize( sr ) as T;
				// Closing the reader also closes the stream that was passed in, so the caller
				// cannot reuse it afterwards.
				sr.Close();
				return tmpObj;
			}
			catch ( DirectoryNotFoundException )
			{
			}
			catch ( ArgumentNullException )
			{
			}
			catch ( ArgumentException )
			{
			}
			catch ( FileNotFoundException )
			{
			}
			catch ( IOException )
			{
			}
			catch ( InvalidOperationException )
			{
			}

			return default( T );
		}

		/// <summary>
		/// Escapes the five XML special characters. For example, a&lt;b&amp;"c" becomes
		/// a&amp;lt;b&amp;amp;&amp;quot;c&amp;quot;. A null argument throws on the Length call.
		/// </summary>
		public static string ProcessInvalidStringsPriorToSerialization( string stringToProcess )
		{
			StringBuilder sb = new StringBuilder( stringToProcess.Length );
			foreach ( char c in stringToProcess )
			{
				switch ( c )
				{
					// The ampersand is escaped one character at a time, so an existing "&amp;" in
					// the input becomes "&amp;amp;".
					case '&':
						sb.Append( "&amp;" );
						break;
					case '<':
						sb.Append( "&lt;" );
						break;
					case '>':
						sb.Append( "&gt;" );
						break;
					case '\'':
						sb.Append( "&apos;" );
						break;
					case '\"':
						sb.Append( "&quot;" );
						break;
					default:
						sb.Append( c );
						break;
				}
			}
			return sb.ToString();
		}

		public static string ProcessDelimitedStringsAfterDeserialization( string stringToProcess )
		{
			// Replacing "&amp;" first means "&amp;lt;" decodes to "&lt;" and then to "<" in the
			// next step. As a result, this does not exactly reverse the escaping above for text
			// that already contained entities.
			stringToProcess = stringToProcess.Replace( "&amp;", "&" );
			stringToProcess = stringToProcess.Replace( "&lt;", "<" );
			stringToProcess = stringToProcess.Replace( "&gt;", ">" );
			stringToProcess = stringToProcess.Replace( "&apos;", "'" );
			stringToProcess = stringToProcess.Replace( "&quot;", "\"" );
			return stringToProcess;
		}
    }
}
