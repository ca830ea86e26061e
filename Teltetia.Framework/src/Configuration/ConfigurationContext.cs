/*
 * Stores named configuration sections in one XML file whose root element carries the context's
 * configuration name. The constructor ensures the folder and a skeleton file exist, and
 * WriteSection saves a section as an element tagged with its assembly and type names, with one
 * child per public property. ReadSection reverses this by creating that type through reflection
 * and copying string, int and bool values back. Both methods go through CacheManager, keyed by
 * file and section name.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Teltetia.Framework.Caching;

namespace Teltetia.Framework.Configuration
{
	public sealed class ConfigurationContext
	{
		/// <summary>
		/// Root element name; every section path is built under "/" plus this value.
		/// </summary>
		private readonly string configName = string.Empty;
		/// <summary>
		/// Stays null when the parameterless constructor is used; CacheKey then falls back to the
		/// bare section name.
		/// </summary>
		private readonly FileInfo fileInfo = null;

		internal ConfigurationContext()
		{
		}

		/// <summary>
		/// Creates the folder and a skeleton file if missing, so later Load calls always find a
		/// document with a root element.
		/// </summary>
		internal ConfigurationContext( string configName, string fileName )
		{
			this.configName = configName;

			this.fileInfo = new FileInfo( fileName );

			DirectoryInfo dirInfo = new DirectoryInfo( fileInfo.DirectoryName );

			if ( dirInfo.Exists == false )
			{
				Directory.CreateDirectory(dirInfo.FullName);
			}

			if ( fileInfo.Exists == false )
			{
				// The new file holds only a DOCTYPE and an empty root element named after
				// configName; an existing file is left untouched.
				XmlTextWriter writer = new XmlTextWriter( new System.IO.FileStream( fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write ), System.Text.Encoding.UTF8 );
				writer.Formatting = System.Xml.Formatting.Indented;
				writer.WriteStartDocument( true );
				writer.WriteDocType( "Configuration", null, null, null );
				writer.WriteStartElement( configName );
				writer.WriteEndElement();
				writer.Flush();
				writer.Close();
			}
		}

		public ConfigurationSection ReadSection( string sectionName )
		{
			// The cache is keyed by file and section name, so contexts over different files do
			// not share cached entries.
			ConfigurationSection section = (ConfigurationSection)CacheManager.Get( CacheKey( sectionName ) );

			// On a cache hit the file is not read at all. A section loaded here is returned
			// without being added to the cache; only WriteSection adds entries.
			if ( section == null )
			{
				XmlDocument document = new XmlDocument();
				// With no resolver the loader fetches no external resources while parsing the
				// file.
				document.XmlResolver = null;
				document.Load( fileInfo.FullName );

				// For example configName "logging" and section "LoggerFactory" give
				// "/logging/LoggerFactory"; if no such element exists, null is returned.
				string sectionPath = String.Format( "/{0}/{1}" , this.configName, sectionName );

				System.Xml.XmlElement sectionNode = (XmlElement)document.SelectSingleNode( sectionPath );

				if ( sectionNode != null )
				{
					// These attributes are the ones WriteSection stores: the full assembly name
					// and the type name.
					string assemblyString = sectionNode.Attributes[ "Assembly" ].Value;
					string typeString = sectionNode.Attributes[ "Type" ].Value;

					// Activator.CreateInstance(assembly, type) returns an ObjectHandle, so Unwrap
					// is needed to reach the new section object.
					section = (ConfigurationSection)Activator.CreateInstance( assemblyString, typeString ).Unwrap();

					PropertyInfo[] properties = section.GetType().GetProperties();

					for ( int i = 0; i < properties.Length; i++ )
					{
						string nodePath = String.Format( "{0}/{1}", sectionPath, properties[ i ].Name );
						System.Xml.XmlElement node = (XmlElement)document.SelectSingleNode( nodePath );

						// A property is set only when it is writable and has a matching child
						// element; any other property keeps the value the section's constructor
						// gave it.
						if ( node != null && properties[ i ].CanWrite )
						{
							string stringValue = node.Attributes[ "Value" ].Value;
							// Only string, Int32 and Boolean are converted; properties of other
							// types are skipped even when the file has a value for them.
							if ( properties[ i ].PropertyType == typeof( System.String ) )
							{
								properties[ i ].SetValue( section, stringValue, null );
							}
							else if ( properties[ i ].PropertyType == typeof( System.Int32 ) )
							{
								properties[ i ].SetValue( section, Int32.Parse( stringValue ), null );
							}
							else if ( properties[ i ].PropertyType == typeof( System.Boolean ) )
							{
								properties[ i ].SetValue( section, System.Boolean.Parse( stringValue ), null );
							}
						}
					}
				}
			}

			return section;
		}

		/// <summary>
		/// Reloads the file, replaces the section's element and saves, so other sections in the
		/// file are kept.
		/// </summary>
		public void WriteSection( ConfigurationSection section )
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.Load( fileInfo.FullName );

			string configPath = "/" + this.configName;
			string sectionPath = String.Format( "/{0}/{1}", this.configName, section.SectionName );

			XmlElement sectionNode = (XmlElement)document.SelectSingleNode( sectionPath );
			// A new element records the section's assembly and type, which ReadSection needs in
			// order to rebuild it.
			if ( sectionNode == null )
			{
				sectionNode = (XmlElement)document.SelectSingleNode( configPath );
				XmlElement newSectionNode = sectionNode.OwnerDocument.CreateElement( section.SectionName );
				newSectionNode.SetAttribute( "Assembly", section.GetType().Assembly.GetName().FullName );
				newSectionNode.SetAttribute( "Type", section.GetType().UnderlyingSystemType.ToString() );
				sectionNode.AppendChild( newSectionNode );

				sectionNode = (XmlElement)document.SelectSingleNode( sectionPath );
			}
			else
			{
				// An existing element keeps its Assembly and Type attributes, but all its children
				// are removed so every property is written afresh.
				while ( sectionNode.FirstChild != null )
				{
					sectionNode.RemoveChild( sectionNode.FirstChild );
				}
			}

			PropertyInfo[] properties = section.GetType().GetProperties();
			for ( int i = 0; i < properties.Length; i++ )
			{
				XmlElement propertyNode = (XmlElement)sectionNode.AppendChild( sectionNode.OwnerDocument.CreateElement( properties[ i ].Name ) );
				// Values are stored with ToString, which ReadSection parses back for string, int
				// and bool.
				propertyNode.SetAttribute( "Value", properties[ i ].GetValue( section, null ).ToString() );
			}

			document.Save( fileInfo.FullName );

			// The cache is updated only after the save succeeds, so a later ReadSection returns
			// this same instance.
			CacheManager.Add( CacheKey( section.SectionName ), section );
		}

		private string CacheKey( string sectionName )
		{
			// For example "C:\cfg\logging.config" and "LoggerFactory" give
			// "C:\cfg\logging.config|LoggerFactory".
			return fileInfo == null ? sectionName : fileInfo.FullName + "|" + sectionName;
		}
	}
}
