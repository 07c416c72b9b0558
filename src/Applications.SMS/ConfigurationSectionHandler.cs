/*
 * Builds a ChannelInterface from this configuration section's XML. It creates the type named by
 * ChannelInterface's type attribute and applies the TaskIDMinNumber and TaskIDMaxNumber values. It
 * then hands the element to the instance's own setup, and returns null if the created object is
 * not a ChannelInterface.
 */
using System;
using System.Xml.Linq;
using System.Configuration;

namespace Applications.SMS
{
    public class ConfigurationSectionHandler : IConfigurationSectionHandler
    {
        public Object Create(Object parent, Object configContext, System.Xml.XmlNode section)
        {
            XElement root = XElement.Parse(section.OuterXml);
            var Iori = Extensions.CreateTypeInstance(root.Element("ChannelInterface").Attribute("type").Value) as ChannelInterface;
            if (Iori == null)
                return null;
            // int.Parse throws if a value attribute is not an integer, and a missing element or
            // attribute throws NullReferenceException before any setup runs.
            Iori.baseInitialization(int.Parse(root.Element("TaskIDMinNumber").Attribute("value").Value),
                int.Parse(root.Element("TaskIDMaxNumber").Attribute("value").Value));
            Iori.Initialization(root.Element("ChannelInterface"));
            return Iori;
        }
    }
}
