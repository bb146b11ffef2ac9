/*
 * Session-wide store for the chosen character index, the topic and whether instruction screens are
 * shown, kept in one lazily created instance that is guarded by a lock. Every property reads and
 * writes the fields of Instance instead of this object, so any SessionModel reference sees the
 * same values.
 */
using UnityEngine;

public class SessionModel {

    private static SessionModel instance = null;
    private static readonly object padlock = new object();

    private bool _showInstructionScreens;
    private int _characterId;
    private Topic _topic;

    public bool ShowInstructionScreens
    {
        get
        {
            return Instance._showInstructionScreens;
        }
        set
        {
            Instance._showInstructionScreens = value;
        }
    }

    public int CharacterId
    {
        get
        {
            return Instance._characterId;
        }
        set
        {
            Instance._characterId = value;
        }
    }

    public Topic SelectedTopic
    {
        get
        {
            return Instance._topic;
        }
        set
        {
            Instance._topic = value;
        }
    }

    public static SessionModel Instance
    {
        get
        {
            lock (padlock)
            {
                if (instance == null)
                {
                    // First access sets character 0, no topic and instructions on. These setters
                    // go through Instance again, which works because instance is already assigned
                    // and C# locks can be re-entered by the same thread.
                    instance = new SessionModel();
                    instance.CharacterId = 0;
                    instance.SelectedTopic = Topic.NONE;
                    instance.ShowInstructionScreens = true;
                }
                return instance;
            }
        }
    }
}
