/*
 * Bow tool that spawns arrowPrefab at the arrowMesh's pose. When the player character's forward
 * ray finds something within the shooter input's interact distance and layer, firing is limited by
 * a 0.6 second arrow cooldown. Otherwise, or while that cooldown is still running, firing falls
 * back to the general delay timer. Update counts both timers down, but the arrow cooldown only
 * counts while the arrow mesh is shown.
 */
using Invector.vCharacterController;
using UnityEngine;

public class InstrumentBow : MonoBehaviour, IInstrument
{
    public InventoryItem inventoryItem;
    private float timer = 0f;
    public float delay = 1f;
    private RaycastHit hit;
    public GameObject showedObject;
    public GameObject arrowMesh;
    public GameObject arrowPrefab;
    private float arrowTimer = 0.6f;
    public void Show(bool isShow)
    {
        showedObject.SetActive(isShow);
    }

    /// <summary>
    /// Use returns true when either path fires. It returns false only when the arrow cooldown
    /// blocks the shot and the main timer has not run out.
    /// </summary>
    public bool Use()
    {
        if (ContainArrow())
            if (UseArrow()) return true;
        if (timer <= 0)
        {
            DropArrow();
            timer = delay;
            return true;
        }
        return false;
    }

    private void DropArrow() {
        // With no arrowMesh, nothing is spawned, but Use still restarts the timer and returns
        // true.
        if(arrowMesh == null) return;
        Instantiate(arrowPrefab, arrowMesh.transform.position, arrowMesh.transform.rotation);
    }

    private bool UseArrow() {
        bool result = false;
        if (arrowTimer <= 0)
        {
            GameObject arrow = Instantiate(arrowPrefab, arrowMesh.transform.position, arrowMesh.transform.rotation);
            arrow.transform.position = arrowMesh.transform.position;
            arrow.transform.rotation = arrowMesh.transform.rotation;
            result = true;
            // The cooldown is reset to 0.6 seconds. It counts down only while arrowMesh is active.
            arrowTimer = 0.6f;
        }
        return result;
    }

    private bool ContainArrow()
    {
        // Each call looks up the player controller through the parents again and casts from the
        // character's position along its forward.
        return Physics.Raycast(GetComponentInParent<vThirdPersonController>().transform.position, GetComponentInParent<vThirdPersonController>().transform.TransformDirection(Vector3.forward), out hit,
            GetComponentInParent<vThirdPersonController>().GetComponentInChildren<vShooterMeleeInput>().interactDistance,
            GetComponentInParent<vThirdPersonController>().GetComponentInChildren<vShooterMeleeInput>().interactLayer);
    }

    // Update is called once per frame
    void Update()
    {
        if (timer > 0)
            timer -= Time.deltaTime;
        // While the arrow mesh is hidden, arrowTimer stays frozen at its current value.
        if(arrowMesh != null && arrowMesh.activeSelf) {
            if(arrowTimer > 0f)
                arrowTimer -= Time.deltaTime;
        }
    }

    public string GetKey()
    {
        return inventoryItem.ToString();
    }

    public float GetTimer()
    {
        return timer;
    }

    public float GetDelay()
    {
        return delay;
    }
}
