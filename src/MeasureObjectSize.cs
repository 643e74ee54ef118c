/*
 * On Start, logs the size of one box enclosing the bounds of every Renderer here and in children;
 * seeding from the first renderer keeps the origin out.
 */
using UnityEngine;

public class MeasureObjectSize : MonoBehaviour {

    void Start()
    {
        Bounds bound = new Bounds();

        Renderer[] renders = GetComponentsInChildren<Renderer>();
        if (renders.Length > 0)
        {
            bound = renders[0].bounds;
        }
        foreach (Renderer tempChild in renders)
        {
            bound.Encapsulate(tempChild.bounds);
        }


        Debug.Log(gameObject.name + "物体尺寸: " + bound.size);


    }
}
