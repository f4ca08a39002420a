/*
 * Harmony postfix on TournamentGame.GetTournamentPrize. When prizes are enabled, it may replace
 * the game's chosen prize with one of ten fixed item ids. A roll between 0.1 and 100 is compared
 * with TournamentPrizeChance as a percent. On a hit, it looks up a random id, logs it, optionally
 * shows a message and assigns the item to __result.
 */
using HarmonyLib;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TaleWorlds.Library;
using TaleWorlds.ObjectSystem;
using AEW.Settings;

namespace AEW.TournamentPrize
{
    [HarmonyPatch(typeof(TournamentGame), "GetTournamentPrize")]

    public class AEWTournamentPrize
    {
        
        /// <summary>
        /// Harmony binds __result (by ref) and __instance by parameter name, so these names must
        /// stay as they are.
        /// </summary>
        private static void Postfix(ref ItemObject __result,TournamentGame __instance)
        {
            if (AEWSettings.EnableTournamentPrizes)
            {
                // This placeholder is what the error message shows if picking the random element
                // itself fails.
                string itemName = "empty";
                // With a chance of 5, rolls up to 5 hit, about 5% of tournaments. With 0, it never
                // hits, and with 100 or more, it always hits.
                if((decimal)MBRandom.RandomFloatRanged(0.1f, 100f) <= AEWSettings.TournamentPrizeChance)
                {
                    string[] weaponArry = { "aew_knife_sw01", "aew_knife_sw02", "aew_sword_lb01", "aew_sword_lb02", "aew_sword_wb01", "aew_sword_wb02", "aew_sword_wb03", "aew_sword_wb04", "aew_glaive_gl01", "aew_axe_ax01" };
                    try
                    {
                        itemName = weaponArry.GetRandomElement();
                        
                        ItemObject spawndItem = Game.Current.ObjectManager.GetObject<ItemObject>(itemName);
                        
                        SubModule.log.Add("Tournament Prize " + spawndItem.Name + " offered in town " + __instance.Town.Name);
                        if (AEWSettings.ShowAEWPrizeMessages) InformationManager.DisplayMessage(new InformationMessage("Tournament Prize " + spawndItem.Name + " offered in " + __instance.Town.Name + "!", Colors.Green));
                        __result = spawndItem;
                    }
                    catch
                    {
                        SubModule.log.Add("Error spawning AEW item " + itemName + " for Tournament.");
                    }
                }
                
            }
        }

        

    }
}
