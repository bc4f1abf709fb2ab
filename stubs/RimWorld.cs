// Stand-in for RimWorld and Unity, which can't be had here: only what RimTek and Example.cs call.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using RimWorld;
using UnityEngine;
using Verse;
using Verse.AI;

namespace UnityEngine
{
    public struct Vector3 { public float x, y, z; }
}

namespace Verse
{
    public class Def { public string defName; }
    public class ThingDef : Def { }
    public class JobDef : Def { public Type driverClass; }
    public abstract class Mod { public Mod(ModContentPack content) { } }
    public static class Log { public static void Message(string text) => Console.WriteLine(text); }
    public static class GenCollection { public static bool Any<T>(this List<T> list, Predicate<T> predicate) => list.Exists(predicate); }
    public struct IntVec3 { public int x, z; public static IntVec3 FromVector3(Vector3 v) => new IntVec3 { x = (int)v.x, z = (int)v.z }; }
    public static class GridsUtility { public static List<Thing> GetThingList(this IntVec3 c, Map map) => map.FindAll(t => t.Position.Equals(c)); }
    public class Map : List<Thing> { }
    public class Thing { public ThingDef def; public IntVec3 Position; public Map Map; public bool Spawned => Map != null; }

    public class Pawn : Thing
    {
        public Pawn_ApparelTracker apparel = new Pawn_ApparelTracker();
        public Pawn_NeedsTracker needs = new Pawn_NeedsTracker();
        public Pawn_JobTracker jobs;
        public Pawn() { jobs = new Pawn_JobTracker { pawn = this }; }
    }

    public static class DefDatabase<T> where T : Def
    {
        /// <summary>
        /// Unlike RimWorld, which logs an error when no def matches, this stub returns null
        /// silently, just as GetNamedSilentFail does.
        /// </summary>
        public static T GetNamed(string defName) => GetNamedSilentFail(defName);
        public static T GetNamedSilentFail(string defName) => (T)ModContentPack.defs.Find(d => d is T && d.defName == defName);
    }

    public class ModContentPack
    {
        internal static List<Def> defs = new List<Def>();

        public ModContentPack(string rootDir)
        {
            // The stub reads only Defs/DigiPal.xml, while the game loads every def file of the
            // mod.
            foreach (var element in XDocument.Load(rootDir + "/Defs/DigiPal.xml").Root.Elements())
            {
                var def = (Def)Activator.CreateInstance(Type.GetType("Verse." + element.Name) ?? Type.GetType("RimWorld." + element.Name));
                foreach (var child in element.Elements())
                {
                    var field = def.GetType().GetField(child.Name.LocalName);
                    field.SetValue(def, field.FieldType == typeof(string) ? child.Value
                        : field.FieldType == typeof(Type) ? Type.GetType(child.Value) : (object)defs.Find(d => d.defName == child.Value));
                }
                defs.Add(def);
            }
        }
    }
}

namespace Verse.AI
{
    public enum JobTag { NoTag }
    public enum ToilCompleteMode { Delay }
    public class Job { public JobDef def; public IntVec3 targetA; }
    public static class JobMaker { public static Job MakeJob(JobDef def, IntVec3 targetA) => new Job { def = def, targetA = targetA }; }

    public class Toil
    {
        public ToilCompleteMode defaultCompleteMode;
        public List<Action> finishActions = new List<Action>();
        public void AddFinishAction(Action action) => finishActions.Add(action);
    }

    public abstract class JobDriver
    {
        public Pawn pawn;
        protected abstract IEnumerable<Toil> MakeNewToils();

        public void Play(Pawn pawn)
        {
            this.pawn = pawn;
            foreach (var toil in MakeNewToils()) toil.finishActions.ForEach(action => action());
        }
    }

    public class Pawn_JobTracker
    {
        public Pawn pawn;
        public Job curJob;

        public bool TryTakeOrderedJob(Job job, JobTag tag)
        {
            // The game queues the job and runs its toils over later ticks, but this stub runs
            // every toil's finish actions at once and always returns true.
            curJob = job;
            ((JobDriver)Activator.CreateInstance(job.def.driverClass)).Play(pawn);
            return true;
        }
    }
}

namespace RimWorld
{
    public class Apparel : Thing { }
    public class ThoughtDef : Def { }
    public class Pawn_ApparelTracker { public List<Apparel> WornApparel = new List<Apparel>(); }
    public class Pawn_NeedsTracker { public Need_Mood mood = new Need_Mood(); }
    public class Need_Mood { public ThoughtHandler thoughts = new ThoughtHandler(); }
    public class ThoughtHandler { public MemoryThoughtHandler memories = new MemoryThoughtHandler(); }
    public class MemoryThoughtHandler { public List<ThoughtDef> Memories = new List<ThoughtDef>(); public void TryGainMemory(ThoughtDef def) => Memories.Add(def); }
    public class FloatMenuContext { }
    public enum MenuOptionPriority { GoHere }
    public class JoyGiverDef : Def { public Type giverClass; public JobDef jobDef; }

    public abstract class JoyGiver
    {
        public JoyGiverDef def;
        public abstract Job TryGiveJob(Pawn pawn);
        public virtual bool CanBeGivenTo(Pawn pawn) => pawn.Spawned;
    }

    public class JobDriver_RelaxAlone : JobDriver
    {
        protected override IEnumerable<Toil> MakeNewToils()
        {
            yield return new Toil { defaultCompleteMode = ToilCompleteMode.Delay };
        }
    }

    public class FloatMenuOption { public Action action; public FloatMenuOption(string label, Action action, MenuOptionPriority priority) => this.action = action; }

    public static class FloatMenuMakerMap
    {
        public static List<FloatMenuOption> GetOptions(List<Pawn> selectedPawns, Vector3 clickPos, out FloatMenuContext context)
        {
            context = new FloatMenuContext();
            // The list is always empty in this stub, whereas the game builds the options for the
            // clicked spot, so the option loop in Example.cs runs nothing.
            return new List<FloatMenuOption>();
        }
    }
}
