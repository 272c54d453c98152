/*
 * Loads XML text either from a file on disk or from a Unity TextAsset, parses it into an
 * XmlDocument and runs an XPath query on it. The matching nodes go to a callback, or are returned
 * directly by Load_ReturnXmlString. Every load replaces the shared reader field. Load_Stream reads
 * from the url field rather than taking a path argument.
 */
using UnityEngine;
using System.Xml;
using System.IO;

public class XmlLoader {

    private string url;
    private XmlDocument reader;

    public XmlLoader() {
		
	}

    public void Load_Stream(string node, XmlLoaderComplete onComplete)
    {
        // FileShare.ReadWrite lets the file be opened even while another process holds it open for
        // writing.
        FileStream fs = new FileStream(url, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        StreamReader sr = new StreamReader(fs);

        string line = string.Empty;
        string xmlText = string.Empty;

        // ReadLine strips each line ending, so lines are rejoined with "\n"; "\r\n" input becomes
        // "\n" and the last line gains a trailing newline.
        while ((line = sr.ReadLine()) != null)
        {
            xmlText += line + "\n";
        }
        fs.Close();

        reader = new XmlDocument();
        // With a null resolver, external DTDs and entities referenced by the XML are not fetched.
        reader.XmlResolver = null;
        reader.LoadXml(xmlText);

        // The node argument is an XPath expression; when nothing matches, the callback receives an
        // empty list.
        XmlNodeList nodes = reader.SelectNodes(node);
        onComplete(nodes);
    }

    public void Load_Local(TextAsset text, string node, XmlLoaderLocalComplete onComplete)
    {
        reader = new XmlDocument();
        reader.XmlResolver = null;
        reader.LoadXml(text.ToString());

        XmlNodeList nodes = reader.SelectNodes(node);
        onComplete(nodes);
    }

    public void Load_FromTextAsset(TextAsset text, string node, XmlLoaderLocalComplete onComplete)
    {
        reader = new XmlDocument();
        reader.XmlResolver = null;
        reader.LoadXml(text.ToString());

        XmlNodeList nodes = reader.SelectNodes(node);
        onComplete(nodes);
    }

    /// <summary>
    /// Parses the same way as Load_Stream but takes the path as an argument and returns the nodes
    /// instead of calling back.
    /// </summary>
    public XmlNodeList Load_ReturnXmlString(string path, string node)
    {
        FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        StreamReader sr = new StreamReader(fs);

        string line = string.Empty;
        string xmlText = string.Empty;

        while ((line = sr.ReadLine()) != null)
        {
            xmlText += line + "\n";
        }
        fs.Close();

        reader = new XmlDocument();
        reader.XmlResolver = null;
        reader.LoadXml(xmlText);

        XmlNodeList nodes = reader.SelectNodes(node);
        return nodes;
    }

}
