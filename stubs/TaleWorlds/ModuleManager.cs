// Stands in for the game's assembly TaleWorlds.ModuleManager.
using TaleWorlds.Library;

namespace TaleWorlds.ModuleManager
{
    public static class ModuleHelper
    {
        public static string GetModuleFullPath(string moduleId)
        {
            return BasePath.Name + "Modules/" + moduleId + "/";
        }
    }
}
