/*
 * Drives a zoom control. OnZoomButton hides the zoom button, calls Zoom on the tagged player's
 * GunHanddle and shows a Scrollbar set to 0.1. onvaluchaged turns the Scrollbar value into a
 * ZoomAdjust level from 0 to 3, and a value of 0 or less hides the Scrollbar, calls Zoomminus and
 * shows the button again. The player is looked up by the Player tag, and Awake publishes the
 * component as Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class zoommanager : MonoBehaviour
{
    static zoommanager instance;
    public GameObject Slider;
    public GameObject player;
    public GameObject zoomBtn;
    public static zoommanager Instance
    {
        get
        {
            return instance;

        }
    }
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
       if(Slider!=null)
        {
            // Starts the Scrollbar at 0, the value that onvaluchaged treats as zoomed out.
            Slider.GetComponent<Scrollbar>().value = 0;

        }
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void GetPlayer()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }


    public void OnZoomButton()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        zoomBtn.SetActive(false);
        player.GetComponent<GunHanddle>().Zoom();
        Slider.SetActive(true);
        // 0.1 lies in the lowest band of onvaluchaged, level 0.
        Slider.gameObject.GetComponent<Scrollbar>().value = .1f;
    }
    public void onvaluchaged()
    {
        // Finds the tagged player again when the cached reference is null, which also covers a
        // destroyed player object.
        if(player==null)
        {
            GetPlayer();

        }
        // Bands: [0.75, 1] gives level 3, [0.5, 0.75) level 2, [0.25, 0.5) level 1, (0, 0.25)
        // level 0, and 0 or less exits zoom. For example, 0.6 calls Zoom, then ZoomAdjust(2). Only
        // the top band skips the Zoom call.
        if (Slider.gameObject.GetComponent<Scrollbar>().value >=.75f && Slider.gameObject.GetComponent<Scrollbar>().value <= 1)
        {
            player.GetComponent<GunHanddle>().ZoomAdjust(3);
        }
        else if (Slider.gameObject.GetComponent<Scrollbar>().value >= .5f && Slider.gameObject.GetComponent<Scrollbar>().value < .75f)
        {
            player.GetComponent<GunHanddle>().Zoom();
            player.GetComponent<GunHanddle>().ZoomAdjust(2);

        }
        else if (Slider.gameObject.GetComponent<Scrollbar>().value >= .25f && Slider.gameObject.GetComponent<Scrollbar>().value < .5f)
        {
            player.GetComponent<GunHanddle>().Zoom();
            player.GetComponent<GunHanddle>().ZoomAdjust(1);

        }
        else if (Slider.gameObject.GetComponent<Scrollbar>().value > 0f && Slider.gameObject.GetComponent<Scrollbar>().value < .25f)
        {
            player.GetComponent<GunHanddle>().Zoom();
            player.GetComponent<GunHanddle>().ZoomAdjust(0);

        }
        else if (Slider.gameObject.GetComponent<Scrollbar>().value <= 0f)
        {
            Slider.SetActive(false);
            player.GetComponent<GunHanddle>().Zoomminus();
            zoomBtn.SetActive(true);

        }
    }







}
