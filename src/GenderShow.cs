using UnityEngine;

/// <summary>
/// The player's role figure: shows the male or the female model, plays the writing animation after
/// a message is posted, and places map points in front of the player (GenderShow.Inst.transform).
/// The "write" state of the model's Animator carries a WriteFinish behaviour, which calls
/// DestroyWrite and pins the message when the state ends.
/// </summary>
public class GenderShow : MonoBehaviour
{
    public static GenderShow Inst;

    public GameObject Male;
    public GameObject Female;

    /// <summary>
    /// The prop (notebook and pen) held while writing; optional.
    /// </summary>
    public GameObject WritePrefab;

    private Animator role;
    private GameObject writeProp;

    private void Awake()
    {
        Inst = this;
    }

    private void Start()
    {
        ShowGender(Global.Gender);
    }

    private void OnDestroy()
    {
        if (Inst == this)
            Inst = null;
    }

    public void ShowGender(Gender gender)
    {
        GameObject shown = gender == Gender.Male ? Male : Female;
        if (Male != null)
            Male.SetActive(gender == Gender.Male);
        if (Female != null)
            Female.SetActive(gender == Gender.Female);
        role = shown != null ? shown.GetComponentInChildren<Animator>() : null;
        // The shown figure is the role that plays "bury" on the map.
        if (role != null)
            Global.currentRole = role;
    }

    public void PlayerWrite()
    {
        DestroyWrite();
        if (WritePrefab != null)
        {
            writeProp = Instantiate(WritePrefab);
            writeProp.transform.SetParent(transform, false);
        }
        if (role != null)
            role.Play("write");
    }

    public void DestroyWrite()
    {
        if (writeProp != null)
            Destroy(writeProp);
        writeProp = null;
    }
}
