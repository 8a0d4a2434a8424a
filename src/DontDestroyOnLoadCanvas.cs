/*
 * Keeps its GameObject alive across scene loads; Start and Update do nothing.
 */
using UnityEngine;

public class DontDestroyOnLoadCanvas : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
