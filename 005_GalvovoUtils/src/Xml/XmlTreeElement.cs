using System.Collections;

namespace Galvovo.Utils.Xml
{
	/// <summary>
	/// XmlTreeElement 
	/// </summary>
	public class XmlTreeElement
	{
		/// <summary>
		/// Value starts as "", while Attributes and Children stay null until assigned. Null means
		/// the element has none.
		/// </summary>
		public XmlTreeElement(string name)
		{
			_name = name;
		}

		private string _name = "";		//nome dell'Element
		private string _value = "";		//nel caso non ci siano Fighli, il valore del nodo
		private Hashtable _htAttrib;	//lista di Attributi
		private Hashtable _htChildren;	//lista di Figlioli
		
		public string Name
		{
			get { return _name; }
		}
		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}
		public Hashtable Attributes
		{
			get { return _htAttrib; }
			set { _htAttrib = value; }
		}
		public Hashtable Children
		{
			get { return _htChildren; }
			set { _htChildren = value; }
		}
	}
}
