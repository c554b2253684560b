using System;
using System.Linq;

using System.Xml; 
   
namespace SelvaTec.XmlEngine
{
	public class XmlEngine
	{
		private XmlDocument xdoc;

		public XmlDocument Document
		{
			get{ return xdoc; }
			set{ xdoc = value; }
		}

		public XmlEngine()
		{
		}

		public void NewDocument(string root)
		{
			// The document becomes the XML declaration plus an empty element named by root.
			xdoc = new XmlDataDocument();
			xdoc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
					     "<" + root + "></" + root + ">");
		}

		public void LoadDocument(string path)
		{
			xdoc = new XmlDataDocument();
			// With no resolver, Load does not fetch external DTDs or entities.
			xdoc.XmlResolver = null;
			xdoc.Load(path);
		}

		public void SaveDocument(string path)
		{
			xdoc.Save(path);
		}

		// Get the inner text or attribute value
		public string Get(string path)
		{
			// Paths look like "a.b:value" or "a.b:attr", where dotted names are walked from below
			// the document element and the colon part picks inner text or an attribute, e.g.
			// "window.size:width" reads root/window/size's width.
			string[] temp = path.Split(':');
			string[] xmlPath = temp[0].Split('.');

			XmlElement root = xdoc.DocumentElement;
			XmlNode currentNode = root;

			for(int i = 0; i < xmlPath.Length; ++i)
			{
				XmlNode result = Navigate(currentNode, xmlPath[i]);

				// A missing element yields the path string itself instead of null.
				if(result == null)
				{ return path; }

				currentNode = result;
			}

			if(temp[1] == "value")
			{ 
				return currentNode.InnerText; 
			}
			else
			{ 
				if(currentNode.Attributes[temp[1]] == null)
				{ return path; }
				
				return currentNode.Attributes[temp[1]].Value; 
			}
		}

		// Creates missing nodes along the path and then assigns the inner text or attribute value
		public void Set(string path, object value)
		{
			string[] temp = path.Split(':');
			string[] xmlPath = temp[0].Split('.');

			XmlElement root = xdoc.DocumentElement;
			XmlNode currentNode = root;

			for(int i = 0; i < xmlPath.Length; ++i)
			{
				XmlNode result = Navigate(currentNode, xmlPath[i]);

				if(result == null)
				{ 
					// Missing segments become empty elements, so Set("a.b:value", 1) on an empty
					// root builds a, then b inside it.
					XmlElement newNode = xdoc.CreateElement(xmlPath[i]);
					currentNode.AppendChild(newNode);
					currentNode = newNode;
				}
				else
				{
					currentNode = result;
				}
			}

			if(temp[1] == "value")
			{ 
				currentNode.InnerText = value.ToString();
			}
			else
			{
				XmlAttribute attribute = xdoc.CreateAttribute(temp[1]);
				attribute.Value = value.ToString();
				currentNode.Attributes.Append(attribute);
			}
		}

		private XmlNode Navigate(XmlNode parent, string child)
		{
			// The first child whose name matches wins, so later duplicates are unreachable.
			foreach(System.Xml.XmlNode node in parent.ChildNodes)
			{
				if(node.Name == child)
				{ return node; }
			}

			return null;
		}
	}
}
