/*
 * Runs the AEW submodule outside the game. It loads the submodule, starts a campaign, loads item
 * XML and finishes initialization, then prints the tournament prize for each town named on the
 * command line.
 */
using System;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;

namespace GameHost
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            MBSubModuleBase module = new AEW.SubModule();
            module.OnSubModuleLoad();

            Game game = new Game(new Campaign());
            module.OnGameStart(game, new CampaignGameStarter());
            game.ObjectManager.LoadXML("Items");
            module.OnGameInitializationFinished(game);

            foreach (string town in args)
            {
                Console.WriteLine(town + ": " + new TournamentGame(new Town { Name = town }).Prize.Name);
            }
        }
    }
}
