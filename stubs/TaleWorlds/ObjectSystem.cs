// Stands in for the game's assembly TaleWorlds.ObjectSystem.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using TaleWorlds.Core;
using TaleWorlds.Library;

namespace TaleWorlds.ObjectSystem
{
    public class MBObjectManager
    {
        readonly Dictionary<string, object> objects = new Dictionary<string, object>();

        public T GetObject<T>(string id) where T : class
        {
            return objects.TryGetValue(id, out object found) ? found as T : null;
        }

        public void LoadXML(string id)
        {
            foreach (string module in Directory.GetDirectories(BasePath.Name + "Modules"))
            {
                foreach (XElement node in XDocument.Load(module + "/SubModule.xml").Descendants("XmlName"))
                {
                    if ((string)node.Attribute("id") == id)
                    {
                        foreach (XElement item in XDocument.Load(module + "/ModuleData/" + (string)node.Attribute("path") + ".xml").Root.Elements("Item"))
                        {
                            // Keeps only each Item's id and name, while the game's loader builds
                            // complete item objects from all their attributes.
                            objects[(string)item.Attribute("id")] = new ItemObject { Name = (string)item.Attribute("name") };
                        }
                    }
                }
            }
        }
    }
}
