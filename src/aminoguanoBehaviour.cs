/*
 * Adds no behavior: both Update and Main are empty.
 */
using UnityEngine;
using System;

[Serializable]
public class aminoguanoBehaviour : MonoBehaviour
{
    
    public virtual void  Update()
    {
    }
    
    public virtual void  Main()
    {
    }
}
