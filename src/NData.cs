/*
 * Keeps a list of XML-backed elements of type T, writes it to disk and reads it back. Save builds
 * one XML document from every non-null element, writes it as an XML file under a rewritten path,
 * and then copies those bytes into a .bytes file named after the input path. Both Load overloads
 * parse XML and pass it to LoadXML, which rebuilds the list and the lookups. RefreshElement fills
 * only the ID dictionary or only the name dictionary, chosen by m_bID, so SaveID must be set
 * before loading. The indexers and Count use the dictionaries that loading creates.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Linq;

public class NData<T> where T : NDataElement, new(){
    protected Dictionary<int, NDataElement>             m_pIData;
    protected Dictionary<string, NDataElement>          m_pSData;
    protected List<T>                                   m_pElementList;
    /// <summary>
    /// Chooses which dictionary RefreshElement fills. The default of true keys elements by ID.
    /// </summary>
    protected bool                                      m_bID = true;

    public NData()
    {
    }

    public virtual string GetFileName()
    {
        return "Generic";
    }

    public virtual string GetElementTagName()
    {
        return "Element";
    }

    public bool SaveID
    {
        set { m_bID = value; }
    }

    public List<T> ElementList
    {
        get { return m_pElementList; }
    }

    public void Save(string sAbsolutePath)
    {
        var xml = new XmlDocument();
        // The root tag is the element tag plus "s", so "Element" gives "Elements". Each element
        // then writes itself under that root through its own SaveData.
        XmlElement pXE = xml.CreateElement(GetElementTagName() + "s");
        if(m_pElementList != null)
        {
            foreach (T e in m_pElementList)
            {
                if (e != null)  
                {
                    e.SaveData(xml, pXE, GetElementTagName());
                }
            }
        }

        xml.AppendChild(pXE);
        // Example: "Assets/Game/Resources/Text/Item.txt" becomes "Excel/Item_XML.xml". Split('.')
        // keeps only the text before the first dot, so a dot in a folder name cuts the path at
        // that point.
        var path = sAbsolutePath.Replace("Assets/Game/Resources/Text", "Excel").Split('.')[0] + "_XML.xml";
        using (TextWriter stream = new StreamWriter(path, append: false, encoding: Encoding.UTF8))
        {
            xml.Save(stream);
        }
        UnityEngine.Debug.Log(string.Format("SaveXmlDataList : {0}", path));

        var file = File.OpenRead(path);
        var len = file.Length;
        // The buffer is one byte longer than the file, so the written .bytes file ends with an
        // extra zero byte.
        byte[] bytes = new byte[len + 1];
        file.Read(bytes, 0, (int)len);
        file.Close();

        // This path is built from the input path up to its first dot, not from the Excel path used
        // above.
        var newSavePath = sAbsolutePath.Split('.')[0] + ".bytes";
        if (File.Exists(newSavePath))
        {
            var newFile = File.Open(newSavePath, FileMode.Create);
            newFile.Write(bytes, 0, bytes.Length);
            newFile.Flush();
            newFile.Close();
        }
        else
        {
            var newFile = File.OpenWrite(newSavePath);
            newFile.Write(bytes, 0, bytes.Length);
            newFile.Flush();
            newFile.Close();
        }
        UnityEngine.Debug.Log(string.Format("SaveBytesDataList : {0}", newSavePath));
        UnityEngine.Debug.Log(string.Format("Save Data Finish!"));
    }

    public void Load(string sFilepath)
    {
        XmlDocument document = new XmlDocument();
        document.Load(sFilepath);
        LoadXML(document);
    }

    public virtual void Load(byte[] pBytes)
    {
        if (pBytes == null)
        {
            return;
        }
        // The first input byte is dropped before the UTF-8 bytes are converted to UTF-16.
        byte[] unicodeBytes = Encoding.Convert(
            Encoding.UTF8, 
            Encoding.Unicode, 
            pBytes.Skip(1).Take(pBytes.Length - 1).ToArray());
        string xml = Encoding.Unicode.GetString(unicodeBytes);

        XmlDocument document = new XmlDocument();
        // Any text before the first '<' is cut off so that parsing starts at markup.
        int index = xml.IndexOf("<", StringComparison.Ordinal);
        if (index > 0)
        {
            xml = xml.Substring(index);
        }

        if (xml.Contains("<?"))
        {
            // This removes the first "<?...?>" span, such as an XML declaration. Replace also
            // removes every other copy of that exact text.
            xml = xml.Replace(xml.Substring(xml.IndexOf("<?"), xml.IndexOf("?>") - xml.IndexOf("<?") + 2), string.Empty);
        }

        document.LoadXml(xml);
        LoadXML(document);
    }

    private void LoadXML(XmlDocument pXML)
    {
        m_pElementList = new List<T>();

        foreach (XmlElement element in pXML.GetElementsByTagName(GetElementTagName()))
        {
            // Each element is reset before LoadData fills it from its XML element.
            T t = new T();
            t.ResetData();
            t.LoadData(element);
            m_pElementList.Add(t);
        }
        m_pIData = new Dictionary<int, NDataElement>(new NIntEqualityComparer());
        m_pSData = new Dictionary<string, NDataElement>();
        RefreshElement();
    }

    private void RefreshElement()
    {
        for (int i = 0; i < m_pElementList.Count; i++)
        {
            if (m_bID)
            {
                // When IDs repeat, the first element keeps the key. Later duplicates stay in the
                // list but cannot be looked up, so Count can be lower than ElementList.Count.
                if (!m_pIData.ContainsKey(m_pElementList[i].ID))
                {
                    m_pIData.Add(m_pElementList[i].ID, m_pElementList[i]);
                }
            }
            else
            {
                if (!m_pSData.ContainsKey(m_pElementList[i].ElementName))
                {
                    m_pSData.Add(m_pElementList[i].ElementName, m_pElementList[i]);
                }
            }
        }
    }

    public virtual string[] GetElementNames()
    {
        return m_pElementList.Select(t=>t.ElementName).ToArray();
    }

    public T this[int iID]
    {
        get
        {
            NDataElement t;
            if (m_pIData.TryGetValue(iID, out t))
            {
                return t as T;
            }
            return null;
        }
        // Only an existing key is replaced. An unknown ID is ignored, and the list itself never
        // changes.
        set { if (m_pIData.ContainsKey(iID)) m_pIData[iID] = value;}
    }

    public T this[string sName]
    {
        get
        {
            NDataElement t;
            if (m_pSData.TryGetValue(sName, out t))
            {
                return t as T;
            }
            return null;
        }
        set { if (m_pSData.ContainsKey(sName))m_pSData[sName] = value; }
    }

    public T GetElementByIndex(int index)
    {
        // Only the upper bound is checked here. A negative index throws from the list.
        if (index >= m_pElementList.Count)
        {
            return null;
        }
        return m_pElementList[index];
    }

    public int Count
    {
        // Counts the unique keys in whichever dictionary m_bID selected.
        get { return m_bID ? m_pIData.Count : m_pSData.Count; }
    }
}
