using UnityEngine;
using UnityEngine.UI;

public class FakeFadeBehaviour : MonoBehaviour
{
    SpriteRenderer spriteRenderer;
    Material material;
    public float velocityModifier = 1;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        // Reading .material gives this renderer its own material copy, so other sprites sharing
        // the asset do not fade.
        material = spriteRenderer.material;
    }

    // Update is called once per frame
    void Update()
    {
        // Sin spans -1..1, so adding 1 keeps _FadeTime in 0..2; velocityModifier scales the
        // period, e.g. 1 gives about 6.28 seconds per cycle.
        material.SetFloat("_FadeTime", Mathf.Sin(Time.time * velocityModifier) + 1);
    }
}
