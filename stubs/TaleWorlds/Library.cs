// Stands in for the game's assembly TaleWorlds.Library.
using System;

namespace TaleWorlds.Library
{
    public static class BasePath
    {
        public static readonly string Name = AppContext.BaseDirectory;
    }

    public struct Color
    {
    }

    public static class Colors
    {
        public static readonly Color Green = new Color();
    }

    public class InformationMessage
    {
        public readonly string Information;

        public InformationMessage(string text, Color color = default)
        {
            Information = text;
        }
    }

    public static class InformationManager
    {
        /// <summary>
        /// Prints to the console here, not the game's screen; color is ignored.
        /// </summary>
        public static void DisplayMessage(InformationMessage message)
        {
            Console.WriteLine(message.Information);
        }
    }
}
