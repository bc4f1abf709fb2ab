using Verse;
using HarmonyLib;

namespace RimTek
{
    public class RimTekMod : Mod
    {
        public RimTekMod(ModContentPack content) : base(content)
        {
            var harmony = new Harmony("rimtek.patch");
            // Applies every [HarmonyPatch] class in this assembly when the mod loads.
            harmony.PatchAll();
            Log.Message("[RimTek] Harmony patches applied."); // keep a bare log so we know it loaded
        }
    }
}
