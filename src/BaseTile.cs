/*
 * Holds a FreezeType for a tile; Awake sets the tag only when it already reads BaseTile.
 */
using System;
using BELLERIA;
using UnityEngine;

public class BaseTile : MonoBehaviour
{
    public FreezeType freezeType;

    private void Awake()
    {
        if (tag.Equals("BaseTile"))
        {
            tag = "BaseTile";
        }
    }
}
