// Stands in for the game's assembly TaleWorlds.Core.
using System;
using TaleWorlds.ObjectSystem;

namespace TaleWorlds.Core
{
    public abstract class GameType
    {
    }

    public interface IGameStarter
    {
    }

    public class Game
    {
        public static Game Current;
        public readonly GameType GameType;
        public readonly MBObjectManager ObjectManager = new MBObjectManager();

        public Game(GameType gameType)
        {
            GameType = gameType;
            Current = this;
        }
    }

    public class ItemObject
    {
        public string Name;
    }

    public static class MBRandom
    {
        public static float RandomFloatRanged(float min, float max)
        {
            return min + (float)Random.Shared.NextDouble() * (max - min);
        }
    }

    public static class Extensions
    {
        public static T GetRandomElement<T>(this T[] list)
        {
            return list[Random.Shared.Next(list.Length)];
        }
    }
}
