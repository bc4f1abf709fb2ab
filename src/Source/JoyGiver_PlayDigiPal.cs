/*
 * Gives a pawn the DigiPal joy job at its own position, or null unless the base JoyGiver check
 * passes and it wears Apparel_DigiPal.
 */
using RimWorld;
using Verse;
using Verse.AI;

namespace RimTek
{
    public class JoyGiver_PlayDigiPal : JoyGiver
    {
        public override Job TryGiveJob(Pawn pawn)
        {
            if (!CanBeGivenTo(pawn)) return null;

            var hasDigi = pawn?.apparel?.WornApparel?.Any(apparel => apparel.def.defName == "Apparel_DigiPal") == true;
            if (!hasDigi) return null;

            return JobMaker.MakeJob(def.jobDef, pawn.Position);
        }
    }
}
