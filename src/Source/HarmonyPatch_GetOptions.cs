/*
 * Adds a "Play DigiPal" option to the map's right-click float menu when exactly one spawned pawn
 * is selected, it wears Apparel_DigiPal, and the click lands on that pawn's own cell. Choosing the
 * option orders the Joy_PlayDigiPal job at the pawn's current position.
 */
using HarmonyLib;
using RimWorld;
using Verse;
using Verse.AI;
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

namespace RimTek
{
    [HarmonyPatch]
    public static class Patch_GetOptions
    {
        /// <summary>
        /// Harmony uses this to pick the GetOptions overload by its exact parameter list, with
        /// FloatMenuContext passed by reference.
        /// </summary>
        static MethodBase TargetMethod()
        {
            return AccessTools.Method(
                typeof(FloatMenuMakerMap),
                nameof(FloatMenuMakerMap.GetOptions),
                new[] { typeof(List<Pawn>), typeof(Vector3), typeof(FloatMenuContext).MakeByRefType() }
            );
        }

        /// <summary>
        /// __result is the list GetOptions returns, so adding to it puts the option into the menu
        /// being shown.
        /// </summary>
        public static void Postfix(List<Pawn> selectedPawns, Vector3 clickPos, ref FloatMenuContext context,
                                   List<FloatMenuOption> __result)
        {
            if (selectedPawns == null || selectedPawns.Count != 1) return;

            var pawn = selectedPawns[0];
            if (pawn == null || !pawn.Spawned) return;

            // Clicked cell
            var cell = IntVec3.FromVector3(clickPos);

            // Only when the pawn itself is in the clicked cell
            var thingsInCell = cell.GetThingList(pawn.Map);
            // Clicks on any other cell leave the menu unchanged.
            if (!thingsInCell.Contains(pawn)) return;

            var hasDigi = pawn?.apparel?.WornApparel?.Any(app => app.def.defName == "Apparel_DigiPal") == true;
            if (!hasDigi) return;

            __result.Add(new FloatMenuOption(
                "Play DigiPal",
                () =>
                {
                    // The job def is looked up only when the option is chosen, not while the menu
                    // is built.
                    var jobDef = DefDatabase<JobDef>.GetNamed("Joy_PlayDigiPal");
                    var job = JobMaker.MakeJob(jobDef, pawn.Position);
                    pawn.jobs.TryTakeOrderedJob(job, JobTag.NoTag);
                },
                MenuOptionPriority.GoHere
            ));
        }
    }
}
