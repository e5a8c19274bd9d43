using System.Xml;

/// <summary>
/// One element of an NData table, read from a tag such as &lt;Element ID="1" Name="a"&gt;. Each
/// child element of the tag is handed to Load.
/// </summary>
public class NDataElement
{
	public int ID;
	public string ElementName;
	// The tag this element was loaded from, so Save writes its items back.
	private XmlElement _element;

	public void ResetData()
	{
		ID = 0;
		ElementName = string.Empty;
		_element = null;
	}

	/// <summary>
	/// A missing or non-integer ID attribute leaves ID at 0.
	/// </summary>
	public void LoadData(XmlElement e)
	{
		_element = e;
		int.TryParse(e.GetAttribute("ID"), out ID);
		ElementName = e.GetAttribute("Name");
		foreach (XmlNode node in e.ChildNodes)
		{
			if (node.NodeType == XmlNodeType.Element)
			{
				Load(node);
			}
		}
	}

	public void SaveData(XmlDocument doc, XmlElement parent, string tagName)
	{
		XmlElement element = doc.CreateElement(tagName);
		element.SetAttribute("ID", ID.ToString());
		element.SetAttribute("Name", ElementName);
		if (_element != null)
		{
			foreach (XmlNode node in _element.ChildNodes)
			{
				element.AppendChild(doc.ImportNode(node, true));
			}
		}
		parent.AppendChild(element);
	}

	public virtual void Load(XmlNode node)
	{
	}
}
