using RimWorld;
using Verse;
using Verse.AI;

namespace RimTek
{
    /// <summary>
    /// Reuses the relax-alone flow and only adds a mood memory after playing.
    /// </summary>
    public class JobDriver_PlayDigiPal : JobDriver_RelaxAlone
    {
        protected override System.Collections.Generic.IEnumerable<Toil> MakeNewToils()
        {
            // Use the base job flow (go to spot, loop while doing the joy activity, etc.)
            foreach (var toil in base.MakeNewToils())
            {
                // Add our mood thought when the timed playing toil finishes
                if (toil.defaultCompleteMode == ToilCompleteMode.Delay)
                {
                    toil.AddFinishAction(() =>
                    {
                        // Pawns without a mood need skip this, and a missing thought def is
                        // ignored rather than logged.
                        if (pawn.needs?.mood != null)
                        {
                            var thought = DefDatabase<ThoughtDef>.GetNamedSilentFail("PlayedDigiPalGames");
                            if (thought != null)
                            {
                                pawn.needs.mood.thoughts.memories.TryGainMemory(thought);
                            }
                        }
                    });
                }

                yield return toil;
            }
        }
    }
}
