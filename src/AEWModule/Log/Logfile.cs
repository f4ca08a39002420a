/*
 * Writes a plain-text debug log in the module's Config folder. The constructor truncates the file
 * and writes a version header. Add and AddToLine append entries. Initialize appends a block of the
 * current AEWSettings values, so it shows the loaded settings only when it runs after
 * AEWSettings.Initialize.
 */
using System;
using System.IO;
using TaleWorlds.Library;
using TaleWorlds.Core;
using AEW.Settings;



namespace AEW.Log
{
    public class Logfile
    {
        /// <summary>
        /// The Config directory must already exist before the constructor runs, since
        /// File.WriteAllText does not create folders.
        /// </summary>
        readonly string filename = BasePath.Name + @"Modules/AEW - Tordatecs Exotic Weaponry/Config/AEW.debug.log";
        

        public Logfile()
        {
            File.WriteAllText(filename, "Log Start - AEW version used " + SubModule.version);
        }

        public void Add(string log)
        {
            // Each entry starts with the line break rather than ending with it, so AddToLine
            // continues the latest entry on the same line.
            File.AppendAllText(filename, "\r\n" + DateTime.Now.ToString("MM/dd/yyyy HH:mm") + " : " + log);
        }
        
        public void AddToLine(string log)
        {
            File.AppendAllText(filename, log);
        }

        

        public void Initialize()
        {
            File.AppendAllText(filename, "\r\n");
            File.AppendAllText(filename, "\r\n");
            
            File.AppendAllText(filename, "\r\nInitializing AEW...");
            File.AppendAllText(filename, "\r\n----------------------");

            File.AppendAllText(filename, "\r\nAdd AWE Weapons to tournament trizes:                      " + (AEWSettings.EnableTournamentPrizes ? "Yes" : "No"));
            File.AppendAllText(filename, "\r\nShow Messages when AEW Weapons show up in Tournaments:     " + (AEWSettings.ShowAEWPrizeMessages ? "Yes" : "No"));
            File.AppendAllText(filename, "\r\nChance for AEW Weapons to show up in Tournaments:          " + AEWSettings.TournamentPrizeChance.ToString() + "%");
            File.AppendAllText(filename, "\r\n");
        }

        
    }
}
