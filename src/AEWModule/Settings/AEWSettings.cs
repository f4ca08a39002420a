/*
 * Holds the mod's settings in static fields and loads them from an XML file, matching the root's
 * child elements by name. If the file is missing or fails to load, it is rewritten from the
 * current field values, which are the defaults on a first run, and loading stops. Unknown elements
 * are ignored. A value that fails to convert falls back to a fixed value for that field.
 */
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TaleWorlds.Library;
using System;
using System.Globalization;
using System.IO;
using System.Xml;

using System.Xml.Linq;

namespace AEW.Settings
{
    public static class AEWSettings
    {
        /// <summary>
        /// These defaults apply until Initialize reads a file, and they seed a newly created
        /// settings file.
        /// </summary>
        public static bool EnableTournamentPrizes = false;
        public static bool ShowAEWPrizeMessages = false;
        public static decimal TournamentPrizeChance = 5.0M;
        

        public static void Initialize(string file)
        {
            // A null or empty path skips loading and file creation and leaves the fields
            // unchanged.
            if (file != "" && file != null)
            {
                XmlDocument doc = new XmlDocument();
                try
                {
                    if (File.Exists(file))
                    {
                        SubModule.log.Add("Loading " + file);
                        doc.Load(file);
                    }
                    else
                    {
                        SubModule.log.Add("No Settings file found, creating new AEW.settings.xml!");
                        CreateSettingsFile(file);
                        return;
                    }
                }
                catch
                {
                    SubModule.log.Add("Loading Failed! Creating new settings file!");
                    CreateSettingsFile(file);
                    return;
                }

                XmlElement root = doc.DocumentElement;
                // Only direct children of the root are read, in any order. If an element appears
                // twice, the later one wins.
                foreach (XmlElement node in root.SelectNodes("*"))
                {
                    // Text that is not "true" or "false" (any case) sets this to true, even though
                    // the field's default is false.
                    if (node.Name == "EnableTournamentPrizes") { try { EnableTournamentPrizes = Convert.ToBoolean(node.InnerText); } catch { EnableTournamentPrizes = true; } }
                    if (node.Name == "ShowAEWPrizeMessages") { try { ShowAEWPrizeMessages = Convert.ToBoolean(node.InnerText); } catch { ShowAEWPrizeMessages = false; } }
                    // The invariant culture means "7.5" parses the same on every system locale,
                    // matching how CreateSettingsFile writes the value.
                    if (node.Name == "TournamentPrizeChance") { try { TournamentPrizeChance = Convert.ToDecimal(node.InnerText, CultureInfo.InvariantCulture); } catch { TournamentPrizeChance = 5.0M; } }
                    
                }

            }
        }
        /// <summary>
        /// Writes the XML declaration line, then the indented element tree that XElement.ToString
        /// produces.
        /// </summary>
        private static void CreateSettingsFile(string file)
        {
            XElement settings = new XElement("AEWSettings");

            settings.Add(new XElement("EnableTournamentPrizes", EnableTournamentPrizes));
            settings.Add(new XElement("ShowAEWPrizeMessages", ShowAEWPrizeMessages));
            settings.Add(new XElement("TournamentPrizeChance", TournamentPrizeChance));
            
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "\r\n");
            File.AppendAllText(file, Convert.ToString(settings));
        }
    }
}
