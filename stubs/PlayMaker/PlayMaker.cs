// Stand-in for PlayMaker's state machines (not its code): the action base class, the attributes and
// a PlayMakerFSM whose states the host wires by event name. No more of PlayMaker is rebuilt.
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker
{
    public class Fsm
    {
    }

    public class FsmGameObject
    {
        public UnityEngine.GameObject Value { get; set; }
    }

    public abstract class FsmStateAction
    {
        public bool Finished { get; private set; }

        public virtual void OnEnter()
        {
        }

        public void Finish()
        {
            Finished = true;
        }
    }

    public enum ActionCategory
    {
        Material, Colors
    }

    public class ActionCategoryAttribute : Attribute
    {
        public ActionCategoryAttribute(ActionCategory category)
        {
        }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string text)
        {
        }
    }

    public class RequiredFieldAttribute : Attribute
    {
    }

    public class CheckForComponentAttribute : Attribute
    {
        public CheckForComponentAttribute(Type type)
        {
        }
    }
}

public class PlayMakerFSM : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// For each event, the actions of the state it leads to, as the host wires them.
    /// </summary>
    public readonly Dictionary<string, FsmStateAction[]> States = new Dictionary<string, FsmStateAction[]>();

    /// <summary>
    /// The events received, in order.
    /// </summary>
    public readonly List<string> Events = new List<string>();

    public void SendEvent(string eventName)
    {
        Events.Add(eventName);
        if (States.TryGetValue(eventName, out FsmStateAction[] actions))
        {
            foreach (FsmStateAction action in actions)
            {
                action.OnEnter();
            }
        }
    }

    public override string ToString() => "PlayMakerFSM " + string.Join(",", Events);
}
