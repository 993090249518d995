/*
 * Animates a pooled water-track sprite. Each time it is enabled, it resets to full opacity and its
 * original scale, then grows, drifts along its local down direction and fades before returning
 * itself to the pool.
 */
using System.Collections;
using MarchingBytes;
using UnityEngine;

public class WaterTrackBehaviour : MonoBehaviour 
{
    [SerializeField] private SpriteRenderer mainRenderer;
    [SerializeField] private float speedCoeff = 1.5f; 
    private Color baseColor;
    private Vector3 initalScale;
    private Transform transform;

    /// <summary>
    /// Setting alpha also writes the colour to the renderer, keeping the RGB captured in Awake.
    /// </summary>
    private float alpha
    {
        get { return baseColor.a; }
        set
        {
            baseColor.a = value;
            mainRenderer.color = baseColor;
        }
    }

    private void Awake()
    {
        transform = base.transform;
        baseColor = mainRenderer.color;
        initalScale = transform.localScale;
    }

    private void OnEnable()
    {
        alpha = 1f;
        transform.localScale = initalScale;
        StartCoroutine(MoveRoutine());
    }

    private IEnumerator MoveRoutine()
    {
        var targetScale = initalScale * 1.5f;
        var progress = 0f;
        while(progress < 1f)
        {
            // With speedCoeff 1.5 the loop lasts about 0.67 s and moves about 1 unit. SmoothStep
            // and Lerp clamp progress, so the last frame lands on 1.5 times the scale and zero
            // alpha.
            progress += Time.deltaTime * speedCoeff;
            transform.localScale = Vector3.Lerp(initalScale, targetScale, Mathf.SmoothStep(0f, 1f, progress));
            transform.position += -transform.up*Time.deltaTime*speedCoeff;
            alpha = 1f - Mathf.Lerp(0f, 1f, progress);
            yield return null;
        }
        
        EasyObjectPool.instance.ReturnObjectToPool(gameObject);
    }
}
