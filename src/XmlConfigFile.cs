/*
 * Keeps settings as text elements under one root element of an XML file. Load writes a file
 * holding only an empty root when none exists, then parses it; LoadElement and SetElement query
 * the parsed document by root/element path, and SetElement saves the whole document to File after
 * each change.
 */
using System.IO;
using System.Xml;
using System.Text;

namespace XmlConfig
{
	public class XmlConfigFile
	{
		private XmlDocument doc;

		private string rootElement = "settings";

		private string file;

		public string File { 
			get {
				return this.file;
			} 
			set {
				this.file = value;
			} 
		}

		public string RootElement {
			get {
				return this.rootElement;
			}
			set {
				this.rootElement = value;
			}
		}
	
		public XmlConfigFile()
		{
			doc = new XmlDocument(); 
		}

		public XmlConfigFile(string file)
		{
			this.doc = new XmlDocument(); 
			this.File = file;
		}

		public void Load(string path)
		{
			// Writing an empty root first gives doc.Load a document to parse.
			if(!System.IO.File.Exists(path))
				this.Create(path);

			doc.Load(path);
		}

		public void Create(string path)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = Encoding.UTF8;
			settings.CloseOutput = true;
			settings.Indent = true;
			settings.IndentChars = "   ";
			settings.NewLineOnAttributes = false; 

			XmlWriter xw = XmlWriter.Create(path, settings);				 
			xw.WriteStartDocument();
			xw.WriteStartElement(this.rootElement);
			xw.WriteFullEndElement();
			xw.WriteEndDocument();
			xw.Close();
		}
	
		public string LoadElement(string element)
		{
			XmlNode node = doc.SelectSingleNode(this.rootElement +"/"+ element);
			// A missing setting returns an empty string, the same as an empty value.
			if(node == null) return string.Empty;
			return node.InnerText;
		}

		public void SetElement(string element, string value)
		{
			XmlNode node;
			XmlElement newElement;

			// check if item exists
			if (doc.SelectSingleNode(this.rootElement +"/"+ element) ==  null)
			{
				// if item does not exist add it to xml document
				node = doc.SelectSingleNode("/"+ this.rootElement);

				newElement = doc.CreateElement(element);
				newElement.InnerText = value;

				node.AppendChild(newElement);
			}

			// add value to item
			XmlNode nodeaddvalue = doc.SelectSingleNode(this.rootElement +"/"+ element);
			// This runs for new and existing elements, so a new one gets its value twice.
			nodeaddvalue.InnerText = value;

			// save document
			doc.Save(file);
		}
	}
}
