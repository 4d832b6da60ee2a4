/*
 * Wraps an XmlConfigFile so named settings are read and written as elements under its root; the
 * file-name constructor loads, creating missing files.
 */
namespace XmlConfig
{	
	public class Settings
	{
		private XmlConfigFile xmlFile;

		public XmlConfigFile XmlFile {
			get {
				return xmlFile;
			}
		}

		public Settings(string fileName) {
			this.xmlFile = new XmlConfigFile(fileName);
			this.xmlFile.Load(fileName);
		}

		public Settings(XmlConfigFile file)
		{
			this.xmlFile = file;
		}

		public void Set(string setting, string value)
		{
			XmlFile.SetElement( setting, value );
		}

		public string Get(string setting)
		{
			return XmlFile.LoadElement( setting );
		}
	}
}
