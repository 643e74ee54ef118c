using FairyGUI;
using UnityEngine;

/// <summary>
/// Shows a 3D model in a FairyGUI graph (the profile page's role): the model is placed under
/// modelRoot, in a scene object of its own that lives as long as the graph is on stage.
/// </summary>
public class RenderImage
{
    public Transform modelRoot { get; private set; }

    /// <summary>
    /// The model shown; set by the caller and put under modelRoot.
    /// </summary>
    public Transform Model { get; set; }

    /// <summary>
    /// The image drawn behind the model.
    /// </summary>
    private GObject background;

    private GameObject root;

    public RenderImage(GGraph holder)
    {
        root = new GameObject("RenderImage");
        GameObject rootModel = new GameObject("ModelRoot");
        rootModel.transform.SetParent(root.transform, false);
        modelRoot = rootModel.transform;
        holder.onRemovedFromStage.Add(Dispose);
    }

    public void SetBackground(GObject image)
    {
        background = image;
    }

    public void UnloadModel()
    {
        if (Model != null)
            Object.Destroy(Model.gameObject);
        Model = null;
    }

    /// <summary>
    /// Destroys the scene object with the model; runs when the graph leaves the stage.
    /// </summary>
    private void Dispose()
    {
        if (root != null)
            Object.Destroy(root);
        root = null;
        Model = null;
    }
}
