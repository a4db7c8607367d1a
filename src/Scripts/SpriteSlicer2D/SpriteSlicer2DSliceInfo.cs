/*
 * Data holder for one slice: the sliced object, its world-space enter and exit points, and a list
 * of child objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SpriteSlicer2DSliceInfo
{
    /// <summary>
    /// Starts empty, so ChildObjects is non-null unless the setter assigns null.
    /// </summary>
    private List<GameObject> m_ChildObjects = new List<GameObject>();
    public GameObject SlicedObject { get; set; }

    public Vector2 SliceEnterWorldPosition { get; set; }

    public Vector2 SliceExitWorldPosition { get; set; }

    public List<GameObject> ChildObjects
    {
        get
        {
            return m_ChildObjects;
        }
        set
        {
            m_ChildObjects = value;
        }
    }
}
