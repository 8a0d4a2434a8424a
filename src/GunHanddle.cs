using UnityEngine;

/// <summary>
/// The player's rifle, on the object tagged "Player". Shoot casts a ray through the crosshair, the
/// middle of the screen; the zoom calls narrow the main camera's view behind the scope overlay.
/// </summary>
public class GunHanddle : MonoBehaviour
{
    public static GunHanddle instance;
    /// <summary>
    /// The gun models, in the order of GUIManager.EquipGun1 to EquipGun4.
    /// </summary>
    public GameObject[] guns;
    /// <summary>
    /// Field of view for zoom levels 0 to 3, each narrower than the last.
    /// </summary>
    public float[] zoomViews = { 40, 30, 20, 10 };
    float normalView;
    Camera cam;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        cam = Camera.main;
        normalView = cam.fieldOfView;
        // Shows the gun picked on the weapons screen.
        int current = PlayerPrefs.GetInt("CurrentGun", 0);
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i].SetActive(i == current);
        }
    }

    public void Shoot()
    {
        RaycastHit hit;
        if (Physics.Raycast(cam.transform.position, cam.transform.forward, out hit))
        {
            if (hit.collider.tag == "Head")
            {
                hit.collider.transform.parent.GetComponent<DeerAI>().BulletHitHead();
            }
            else
            {
                DeerAI deer = hit.collider.GetComponent<DeerAI>();
                if (deer != null)
                {
                    deer.BulletHit();
                }
            }
        }
    }

    public void Zoom()
    {
        GUIManager.Instance.Zooming.SetActive(true);
        cam.fieldOfView = zoomViews[0];
    }

    public void ZoomAdjust(int level)
    {
        cam.fieldOfView = zoomViews[level];
    }

    public void Zoomminus()
    {
        GUIManager.Instance.Zooming.SetActive(false);
        cam.fieldOfView = normalView;
    }
}
