/*
 * Swaps this object's Image sprite between two textures, choosing trueTexture only while
 * Settings.volume equals 1, checked on enable and every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioToggle : MonoBehaviour
{
    public float size = 80;
    public float y = -80;
    public Sprite falseTexture;
    public Sprite trueTexture;
    public bool clicked = false;
    private Rect newInset;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateToggle();
    }

    void OnEnable()
    {
        clicked = Settings.volume == 1;
        UpdateToggle();
    }

    private void UpdateToggle()
    {
        // Any volume other than exactly 1, such as 0.5, counts as off and shows falseTexture.
        clicked = Settings.volume == 1;
        GetComponent<Image>().sprite = clicked ? trueTexture : falseTexture;
    }
}
