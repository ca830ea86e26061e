/*
 * A base class that holds a section name, which starts empty and can be overridden.
 */
using System;

namespace Teltetia.Framework.Configuration
{
	public class ConfigurationSection 
	{ 
		protected string sectionName = String.Empty;
		
		public ConfigurationSection()
		{			
		}

		public virtual string SectionName
		{ 
			get { return this.sectionName; }
			set { this.sectionName = value; }
		}
    }
}
