// Stands in for the game's assembly TaleWorlds.CampaignSystem.
using System.Collections.Generic;
using System.Xml.Linq;
using TaleWorlds.Core;

namespace TaleWorlds.CampaignSystem
{
    public class Campaign : GameType
    {
    }

    public class CampaignGameStarter : IGameStarter
    {
        public readonly Dictionary<string, string> GameTexts = new Dictionary<string, string>();

        public void LoadGameTexts(string xmlPath)
        {
            foreach (XElement text in XDocument.Load(xmlPath).Root.Element("strings").Elements("string"))
            {
                GameTexts[(string)text.Attribute("id")] = (string)text.Attribute("text");
            }
        }
    }

    public class Town
    {
        public string Name;
    }

    public class TournamentGame
    {
        public readonly Town Town;
        public readonly ItemObject Prize;

        public TournamentGame(Town town)
        {
            Town = town;
            Prize = GetTournamentPrize();
        }

        /// <summary>
        /// Always a new Sword here, while the game picks its prize from its own item list.
        /// </summary>
        private ItemObject GetTournamentPrize()
        {
            return new ItemObject { Name = "Sword" };
        }
    }
}
