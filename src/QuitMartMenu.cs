/*
 * Component holding a GameObject reference named gos, whose methods have empty bodies.
 */
using System;
using UnityEngine;
[Serializable]
public class QuitMartMenu : MonoBehaviour
{
    public GameObject gos;

    public QuitMartMenu()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
