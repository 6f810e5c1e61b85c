using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The player: its vitals and additional weapons, what it does with the input, and what hurts it.
/// The action and fire buttons act once per press; the joystick walks, the touchpad turns and looks,
/// the jump button jumps.
/// </summary>
public class PlayerBehavior : MonoBehaviour, IDamageable
{
    public static PlayerBehavior instance;
    public PlayerVitals vitals;
    public ItemInfo itemInfo;
    public float maxHealth = 100f;
    public float actionDistance = 3f;
    public List<AdditionalWeapon> additionalWeapons;
    public float walkSpeed = 3f;
    public float lookSpeed = 2f;
    public float jumpSpeed = 5f;
    public float gravity = 9.8f;
    private bool actionHeld;
    private bool fireHeld;
    private float lookAngle;
    private bool isJumping;
    private float jumpVelocity;
    private float groundHeight;

    private void Awake()
    {
        instance = this;
        HealthFill();
    }

    /// <summary>
    /// Takes back the additional weapons' slots that the store saved, and shows their bullets.
    /// </summary>
    private void Start()
    {
        string isExistSaved = PlayerPrefs.GetString("isExistSaved");
        int slot = 0;
        foreach (AdditionalWeapon aw in additionalWeapons)
            for (int i = 0; i < aw.isExist.Length; i++, slot++)
            {
                aw.isExist[i] = slot < isExistSaved.Length && isExistSaved[slot] == '1';
                aw.bullets[i].SetActive(aw.isExist[i]);
            }
    }

    private void Update()
    {
        GameInputManager input = GameInputManager.Instance;
        if (vitals.health > 0f)
            Move(input);
        if (vitals.health > 0f && input.ActionButton && !actionHeld)
            Action();
        if (vitals.health > 0f && input.FireButton && !fireHeld)
            Fire();
        actionHeld = input.ActionButton;
        fireHeld = input.FireButton;
    }

    /// <summary>
    /// Walks over the ground relative to the facing, turns about the vertical, tilts the head that the
    /// camera sits on (clamped, so the view can't turn over), and jumps from the ground, falling back
    /// to the height it stood at.
    /// </summary>
    private void Move(GameInputManager input)
    {
        transform.position += transform.rotation * new Vector3(input.Joystick.x, 0f, input.Joystick.y) * walkSpeed * Time.deltaTime;
        transform.rotation = transform.rotation * Quaternion.AngleAxis(input.Touchpad.x * lookSpeed, Vector3.up);
        lookAngle = Mathf.Clamp(lookAngle - input.Touchpad.y * lookSpeed, -80f, 80f);
        CameraManager.ins.pointNormal.localRotation = Quaternion.Euler(lookAngle, 0f, 0f);
        if (input.JumpButton && !isJumping)
        {
            isJumping = true;
            groundHeight = transform.position.y;
            jumpVelocity = jumpSpeed;
        }
        if (!isJumping)
            return;
        jumpVelocity -= gravity * Time.deltaTime;
        Vector3 position = transform.position + Vector3.up * jumpVelocity * Time.deltaTime;
        isJumping = position.y > groundHeight;
        position.y = Mathf.Max(position.y, groundHeight);
        transform.position = position;
    }

    /// <summary>
    /// Activates the interactable in front of the camera, or collects the collectable there.
    /// </summary>
    private void Action()
    {
        Transform cam = Camera.main.transform;
        RaycastHit hit;
        if (!Physics.Raycast(cam.position, cam.forward, out hit, actionDistance))
            return;
        IInteractable interactable = hit.collider.GetComponentInParent<IInteractable>();
        ICollectable collectable = hit.collider.GetComponentInParent<ICollectable>();
        if (interactable != null)
            interactable.Activate();
        else if (collectable != null)
            Collect(collectable.Collect());
    }

    private void Collect(Item item)
    {
        if (item.InventoryItem == InventoryItem.ITEM_16_STAR)
        {
            vitals.stars++;
            UIManager.Instance.effects.BounceStars();
        }
        Inventory.Instance.Add(item.InventoryItem, true);
    }

    /// <summary>
    /// Uses the active instrument and swings the hand; the inventory's item of its key wears with each
    /// use, and a used-up one gives way to the bare hand.
    /// </summary>
    private void Fire()
    {
        IInstrument instrument = GetComponentInChildren<IInstrument>();
        if (instrument == null || !instrument.Use())
            return;
        GetComponentInChildren<PlayerHandBlob>().Animate();
        SoundManager.Instance.PlaySndPlayerActionInst();
        InventoryElement element = Inventory.Instance.items.Find(e => e.item.InventoryItem.ToString() == instrument.GetKey());
        if (element == null)
            return;
        element.item.Use();
        if (element.item.IsDestroy())
        {
            Inventory.Instance.Remove(element.item, true);
            instrument.Show(false);
            GetComponentInChildren<InstrumentHand>(true).Show(true);
        }
    }

    public void Damage(float damage)
    {
        if (vitals.health <= 0f)
            return;
        vitals.health -= damage;
        UIManager.Instance.effects.DamageEffect();
        UIManager.Instance.effects.BounceHealth();
        SoundManager.Instance.PlaySndPlayerHurt();
        if (vitals.health <= 0f)
            Die();
    }

    public void Die()
    {
        vitals.health = 0f;
        GameController.Instance.DeathSaveOverride();
        UIManager.Instance.dieMenu.Open(true);
    }

    public ItemInfo GetItemInfo()
    {
        itemInfo.health = vitals.health;
        return itemInfo;
    }

    public void HealthFill()
    {
        vitals.health = maxHealth;
    }

    public void RestartGame()
    {
        HealthFill();
    }

    /// <summary>
    /// One character a slot of every additional weapon, 1 for taken.
    /// </summary>
    public string GetIsExistString()
    {
        StringBuilder sb = new StringBuilder();
        foreach (AdditionalWeapon aw in additionalWeapons)
            foreach (bool isExist in aw.isExist)
                sb.Append(isExist ? '1' : '0');
        return sb.ToString();
    }
}
