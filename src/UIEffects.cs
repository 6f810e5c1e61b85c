/*
 * Plays short DOTween shakes on HUD elements and triggers the damage flash. Each Bounce method
 * hands a transform to RotationBounce, which skips a transform already tweening. Triggers that
 * arrive during a shake are dropped rather than stacked.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIEffects : MonoBehaviour
{
    public Transform health;
    public Text healthText;
    public Transform coins;
    public Transform stars;

    public Transform openInventoryBtn;
    public Transform openCraftMenuBtn;

    public UIDamageEffect damageEffect;

    void Start()
    {
    }

    /// <summary>
    /// One shake, not looped, unless t already shakes.
    /// </summary>
    public void Bounce(Transform t)
    {
        // Any running tween on t counts, not only a shake.
        if (DOTween.IsTweening(t))
            return;

        Sequence seq = DOTween.Sequence();

        // Lasts 0.5 s at strength 0.01 on the scale.
        seq.Append(t.DOShakeScale(0.50f, 0.01f));
    }

    public void RotationBounce(Transform t)
    {
        if (DOTween.IsTweening(t))
            return;
        
        Sequence seq = DOTween.Sequence();

        seq.Append(t.DOShakeScale(0.50f, 0.01f));

        // The 0.5 s shake plays twice, then t is free for the next bounce.
        seq.SetLoops(2);
    }


    public void BounceHealth()
    {
        // Icon and text each have their own guard, so one can be skipped while the other shakes.
        RotationBounce(health);
        RotationBounce(healthText.transform);
    }

    public void BounceCoins()
    {
        RotationBounce(coins);
    }

    public void BounceStars()
    {
        RotationBounce(stars);
    }

    public void BounceOpenInventoryBtn()
    {
        RotationBounce(openInventoryBtn);
    }

    public void BounceOpenCraftMenuBtn()
    {
        RotationBounce(openCraftMenuBtn);
    }

    public void DamageEffect()
    {
        damageEffect.Activate();

    }
}
