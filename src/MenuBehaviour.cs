/*
 * Base class for menus that fade a CanvasGroup's alpha in and out. Initialize must run before
 * Appear, Disappear or InstaAppear, since it fetches the CanvasGroup they use. Appear activates
 * the object and fades it in. Disappear fades it out and then deactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MenuBehaviour : MonoBehaviour
{
    protected CanvasGroup canvasGroup;

    /// <summary>
    /// Rates per second of progress. At 3 a fade-in takes about a third of a second, and at 6 a
    /// fade-out from full alpha takes about a sixth.
    /// </summary>
    protected float appearSpeedCoeff = 3,
                 disappearSpeedCoeff = 6;

    public virtual void Appear()
    {
        canvasGroup.interactable = true;
        SetActive(true);

        StartCoroutine(AppearRoutine());
    }

    protected virtual IEnumerator AppearRoutine()
    {
        float progress = 0;
        canvasGroup.alpha = progress;

        while (progress < 1f)
        {
            progress += Time.deltaTime * appearSpeedCoeff;

            canvasGroup.alpha = Mathf.SmoothStep(0f, 1f, progress);
            yield return null;
        }

        canvasGroup.interactable = true;
    }

    public virtual void Disappear()
    {
        // Skipped when the object is inactive, because Unity can't start a coroutine on an
        // inactive GameObject.
        if (gameObject.activeInHierarchy)
            StartCoroutine(DisappearRoutine());
    }

    protected virtual IEnumerator DisappearRoutine()
    {
        float progress = canvasGroup.alpha;

        canvasGroup.interactable = false;

        while (progress > 0)
        {
            progress -= Time.deltaTime * disappearSpeedCoeff;

            // SmoothStep clamps progress, so an overshoot below 0 still gives alpha 0 before the
            // object is turned off.
            canvasGroup.alpha = Mathf.SmoothStep(0f, 1f, progress);
            yield return null;
        }

        SetActive(false);
    }

    public virtual void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public virtual void InstaAppear()
    {
        canvasGroup.alpha = 1;
    }

    public virtual void Initialize()
    {
        canvasGroup = transform.GetComponent<CanvasGroup>();
    }
}
