/*
 * Builds a map with one pawn wearing Apparel_DigiPal and runs every float-menu option for the
 * pawn's cell. It then reads the pawn's memories and asks the PlayDigiPal joy giver for a job,
 * writing both to the console.
 */
#:project src/Source/RimTek.csproj
#:property PublishAot=false
// The game's part: start RimTek, order Play DigiPal, ask the joy giver; exit 1 if a job fails.
using RimTek;
using RimWorld;
using Verse;

new RimTekMod(new ModContentPack("src"));
var map = new Map();
var pawn = new Pawn { Map = map, Position = new IntVec3 { x = 3, z = 4 } };
map.Add(pawn);
pawn.apparel.WornApparel.Add(new Apparel { def = DefDatabase<ThingDef>.GetNamed("Apparel_DigiPal") });
foreach (var option in FloatMenuMakerMap.GetOptions([pawn], new UnityEngine.Vector3 { x = 3, z = 4 }, out _))
    option.action();
var giverDef = DefDatabase<JoyGiverDef>.GetNamed("PlayDigiPal");
var giver = (JoyGiver)Activator.CreateInstance(giverDef.giverClass)!;
giver.def = giverDef;
var job = giver.TryGiveJob(pawn);
var memories = pawn.needs.mood.thoughts.memories.Memories;
Console.WriteLine($"job {pawn.jobs.curJob?.def.defName}, memories {memories.Count}, recreation {job?.def.defName}");
// Passes only when there is exactly one memory and the job def is Joy_PlayDigiPal, and when a new
// pawn with no apparel gets no job.
return memories.Count == 1 && job?.def.defName == "Joy_PlayDigiPal" && giver.TryGiveJob(new Pawn { Map = map }) == null ? 0 : 1;
