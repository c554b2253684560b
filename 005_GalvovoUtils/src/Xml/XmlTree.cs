/*
 * Loads an XML file into nested Hashtables of XmlTreeElement keyed by element name, reads and
 * changes values through dotted paths, and writes the tree to a new XML file. The constructor
 * builds the tree once with CreateTree; Get and Set walk Children level by level; SaveXml rebuilds
 * a document under a chosen root through recursive CreateXml. Since Hashtable keeps no order,
 * saved elements may come out in a different order than the source.
 */
using System;
using System.Collections;
using System.Xml;

namespace Galvovo.Utils.Xml
{
	/// <summary>
	/// XmlTree
	/// </summary>
	public class XmlTree
	{
		public XmlTree(string path)
		{
			XmlDocument xdoc = new XmlDocument();
			xdoc.Load(path);

			_ht = CreateTree(xdoc.DocumentElement);
		}

		public Hashtable Tree
		{
			get { return _ht; }
		}

		public void SaveXml(string path, string name)
		{
			XmlDocument xdoc = new XmlDocument();

			XmlNode declNode = xdoc.CreateXmlDeclaration("1.0", "UTF-8", null);
			xdoc.InsertBefore(declNode, xdoc.DocumentElement);

			XmlNode root = xdoc.CreateElement(name);
			xdoc.AppendChild(root);

			foreach (DictionaryEntry de in _ht)
				CreateXml(xdoc, root, (XmlTreeElement)de.Value);

			xdoc.Save(path);
		}

		public string Get(string path)
		{
			//path = tag.between.nodes:name
			string[] parts = path.Split(':');
			string[] nodes = parts[0].Split('.');
			// An unknown first name gives null here, and the dereference inside the try then lands
			// in the catch.
			XmlTreeElement descending = (XmlTreeElement)Tree[nodes[0]];
			
			try
			{
				// For "a.b:value" the walk takes Tree["a"], then its Children["b"], and returns
				// b's text; any other word after the colon reads that attribute. Literal \n
				// sequences become newlines.
				if (nodes.Length == 1)
					return parts[1].ToLower() == "value" ? descending.Value.Replace("\\n", Convert.ToString('\n')) : Convert.ToString(descending.Attributes[parts[1]]).Replace("\\n", Convert.ToString('\n'));

				for (int i = 1; i < nodes.Length; i++)
				{
					descending = (XmlTreeElement)descending.Children[nodes[i]];
					if (i == nodes.Length - 1)
						return parts[1].ToLower() == "value" ? descending.Value.Replace("\\n", Convert.ToString('\n')) : Convert.ToString(descending.Attributes[parts[1]]).Replace("\\n", Convert.ToString('\n'));
				}
			}
			catch
			{
				// A missing node, a path without a colon, or a walk that reaches a node with no
				// children ends here, and the caller gets the path back as its text.
				return path;
			}

			return path;
		}

		public void Set(string path, string val)
		{
			//path = tag.between.nodes
			string[] nodes = path.Split('.');
			XmlTreeElement descending = (XmlTreeElement)Tree[nodes[0]];
			
			// Failures are swallowed, so an unknown path leaves the tree unchanged.
			try
			{
				if (nodes.Length == 1)
					descending.Value = val;

				for (int i = 1; i < nodes.Length; i++)
				{
					descending = (XmlTreeElement)descending.Children[nodes[i]];
					if (i == nodes.Length - 1)
						descending.Value = val;
				}
			}
			catch {}
		}

		private Hashtable CreateTree(XmlNode node)
		{
			Hashtable ht = null;
			// A node with no child nodes gets a null table instead of an empty one.
			if (node.ChildNodes.Count > 0)
				ht = new Hashtable();

			foreach (XmlNode n in node.ChildNodes)
			{
				XmlTreeElement xte = new XmlTreeElement(n.Name);

				//AttributesCount > 0
				if (n.Attributes != null && n.Attributes.Count > 0)
				{
					xte.Attributes = new Hashtable();
					foreach (XmlAttribute xa in n.Attributes)
						xte.Attributes.Add(xa.Name, xa.Value);
				}
			
				//if FistChild != #text then has children
				if (n.FirstChild != null && n.FirstChild.NodeType != XmlNodeType.Text)
					xte.Children = CreateTree(n);
				else
					xte.Value = n.InnerText;
				
				// Two siblings with the same name make Add throw, and the constructor does not
				// catch it.
				ht.Add(xte.Name, xte);
			}
			return ht;
		}
	
		private void CreateXml(XmlDocument xdoc, XmlNode xnode, XmlTreeElement xte)
		{
			//Create NEW Node
			XmlNode node = xdoc.CreateElement(xte.Name);
					
			//Create Attributes
			if (xte.Attributes != null && xte.Attributes.Count > 0)
			{			
				foreach (string key in new ArrayList(xte.Attributes.Keys))
				{
					node.Attributes.Append(xdoc.CreateAttribute(key));
					node.Attributes[key].Value = xte.Attributes[key].ToString();
				}
			}
			
			//Set Value
			if (xte.Value != null && xte.Value != "")
				node.AppendChild(xdoc.CreateTextNode(xte.Value));
			
			//Create Children
			if (xte.Children != null && xte.Children.Count > 0)
			{
				foreach (DictionaryEntry de in xte.Children)
					CreateXml(xdoc, node, (XmlTreeElement)de.Value);
			}
			
			xnode.AppendChild(node);
		}
	
		private Hashtable _ht = new Hashtable();
	}
}
