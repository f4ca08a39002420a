// Stands in for the game's assembly TaleWorlds.MountAndBlade.
using TaleWorlds.Core;

namespace TaleWorlds.MountAndBlade
{
    public abstract class MBSubModuleBase
    {
        protected internal virtual void OnSubModuleLoad()
        {
        }

        public virtual void OnGameInitializationFinished(Game game)
        {
        }

        protected internal virtual void OnGameStart(Game game, IGameStarter gameStarter)
        {
        }
    }
}
