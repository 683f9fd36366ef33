/*
 * Component whose Start, Update and Main methods have empty bodies.
 */
using System;
using UnityEngine;
[Serializable]
public class SaveInDatabase : MonoBehaviour
{
    public SaveInDatabase()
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
