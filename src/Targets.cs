using UnityEngine;

/// <summary>
/// The animals still to kill in this level. DeerAI.DeerDead counts it down.
/// </summary>
public class Targets : MonoBehaviour
{
    static Targets instance;
    public int Target;

    public static Targets Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        GUIManager.Instance.Targettxt.text = Target.ToString();
    }
}
