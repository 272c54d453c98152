/*
 * Declares two callback signatures, each receiving the loaded node list.
 */
using System.Xml;

// Callbacks of XmlLoader
public delegate void XmlLoaderComplete(XmlNodeList nodes);
public delegate void XmlLoaderLocalComplete(XmlNodeList nodes);
