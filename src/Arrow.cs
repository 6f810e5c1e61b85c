/*
 * Moves an arrow forward every frame and casts a ray the length of that frame's step to see what
 * it is about to reach. If the ray meets an object tagged Bullet or Enemy, the arrow turns that
 * object's rigidbody, pushes it with an impulse along the arrow's forward, and then destroys
 * itself. If the ray meets an Add-tagged object whose item is not in filter, the arrow snaps onto
 * that object and switches to a slow drift. Otherwise it destroys itself when its lifetime runs
 * out.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
	public float speed = 0f;
    public float lifeTime = 0f;
    private float lifeTimeMax = 0f;
    private Vector3 dv;
    private Vector3 dirFwd = Vector3.forward;
    private RaycastHit hit;
    public float force = 0f;
    public InventoryItem[] filter;
    private bool isStay = false;
    // Start is called before the first frame update
    void Start()
    {
        // Start overwrites the Inspector values of speed, lifeTime and force. At 60 fps the ray
        // below is 150 / 60 = 2.5 units long.
        speed = 150f;
        lifeTime = 5f;
        lifeTimeMax = lifeTime;
        force = 10f;
    }

    // Update is called once per frame
    void Update()
    {
        // Once stuck, the arrow only drifts. It no longer raycasts, moves forward or counts down
        // its lifetime, so the lifetime check never removes it.
        if(isStay) {
            Stay();
            return;
        }
        dirFwd = transform.TransformDirection(Vector3.forward);
        // Only what lies within this frame's step is hit, so the arrow reaches a far target first.
        bool isRayCast = Physics.Raycast(transform.position, dirFwd, out hit, speed * Time.deltaTime);
        bool isCollider = hit.collider != null;
        bool isBullet = isCollider && hit.collider.CompareTag("Bullet");
        bool isEnemy = isCollider && hit.collider.CompareTag("Enemy");
        bool isAdd = isCollider && hit.collider.CompareTag("Add");
        if(isRayCast && (isBullet || isEnemy)) {
            GameObject go = hit.collider.gameObject;
            if(isBullet)
                go = hit.collider.transform.parent.gameObject;
        	Rigidbody rb = go.GetComponent<Rigidbody>();
        	Quaternion q1 = transform.rotation;
        	// The target gets the arrow's rotation offset by +15 degrees on x and +90 degrees on
        	// y. For example, an arrow at (0, 30, 0) sets the target to (15, 120, 0).
        	q1 = Quaternion.Euler(q1.eulerAngles.x+15f, q1.eulerAngles.y+90f, q1.eulerAngles.z-0f);
        	rb.transform.rotation = q1;
            // The impulse's magnitude is force, which is 10 after Start, and it points along the
            // arrow's current forward.
            dv = transform.forward * force;
        	rb.AddForce(dv, ForceMode.Impulse);
        	// Destroy takes effect at the end of the frame, so the movement and lifetime code
        	// below still runs once.
        	Destroy(this.gameObject);
        } else if(isRayCast && isAdd) {
            Invector.vItemManager.vItem vItem = hit.collider.GetComponent<Invector.vItemManager.vItem>();
            if(vItem != null) {
                bool isExist = false;
                // The loop has no break, so a match anywhere in filter marks the item as excluded
                // and the arrow flies on.
                foreach(InventoryItem ii in filter) {
                    if(ii == vItem.GetItem())
                        isExist = true;
                }
                if(!isExist) {
	                // This requires the hit object to have at least one child; the arrow takes
	                // that child's position and the parent's rotation.
	                transform.position = hit.collider.transform.GetChild(0).transform.position;
	                transform.rotation = hit.collider.transform.rotation;
	                // With speed at zero, the forward move further down adds nothing this frame.
	                speed = 0f;
	                isStay = true;
	                // dv is reused here as the drift direction (up, left, back). Its length is
	                // about 1.73, so Stay moves the arrow about 0.0087 units per second.
	                dv = Vector3.up -Vector3.right - Vector3.forward;
	                Stay();
		        }
            }
        }
        transform.position += dirFwd * speed * Time.deltaTime;
        lifeTime -= Time.deltaTime;
        // With lifeTime at 5, the arrow lasts about 300 frames at 60 fps unless it hits something
        // first.
        if(lifeTime < 0) {
            Destroy(this.gameObject);
        }
    }

    private void Stay() {
        transform.position += dv * 0.005f * Time.deltaTime;
    }
}
