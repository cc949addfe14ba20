// Stand-in for the PlayMaker visual-scripting package: only its variables. A PlayMakerFSM holds named
// int variables and FsmVariables.GlobalVariables the global ones (emptied on Host.OnReset). No state
// machine runs here: this is a plain stand-in.
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public class FsmInt
    {
        public string Name;
        public int Value;
        public FsmInt(string name) { Name = name; }
    }

    public class FsmVariables
    {
        static readonly FsmVariables globals = new FsmVariables();
        static FsmVariables() { Host.OnReset += () => globals.ints.Clear(); }
        public static FsmVariables GlobalVariables { get { return globals; } }

        readonly List<FsmInt> ints = new List<FsmInt>();

        public FsmInt[] IntVariables { get { return ints.ToArray(); } }
        /// <summary>The declared variable of that name, or null.</summary>
        public FsmInt FindFsmInt(string name) { return ints.Find(v => v.Name == name); }
        /// <summary>The variable of that name, declared now when missing.</summary>
        public FsmInt GetFsmInt(string name)
        {
            FsmInt v = FindFsmInt(name);
            if (v == null) ints.Add(v = new FsmInt(name));
            return v;
        }
    }
}

public class PlayMakerFSM : MonoBehaviour
{
    readonly HutongGames.PlayMaker.FsmVariables variables = new HutongGames.PlayMaker.FsmVariables();
    public HutongGames.PlayMaker.FsmVariables FsmVariables { get { return variables; } }
}
