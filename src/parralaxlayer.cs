/*
 * Scrolls repeating background layers: Move shifts a layer by its parallax share of a motion
 * delta, and Update, going by the object's name, sends a layer that has fallen a set distance
 * behind the main camera to its partner's end marker. Start finds that end marker and the partner
 * pair before Update runs; Move2 makes the next Move call skip one shift.
 */
using UnityEngine;


public class parralaxlayer : MonoBehaviour
{
    /// <summary>
    /// Chooses which pair of scene objects FindGameobject looks up; Update itself branches on the
    /// object's name, not on this value.
    /// </summary>
    public enum BackgroundType 
    {
        Moon,
        HILLS,
        BG,
        LOWERBORDER,
        UPPERBORDER

    }

    public BackgroundType myType;

    public Transform transform1;
    public Transform transform2;


    /// <summary>
    /// Added to the target x in Move2, so a layer can sit a fixed gap past its partner's end
    /// marker.
    /// </summary>
    public float xOffset;

    /// <summary>
    /// Scales the deltas given to Move: with a factor of 0.5, a deltaX of 2 moves the layer 1 unit
    /// left.
    /// </summary>
    public float parallaxFactor;

    public Transform moonPos;
    private float siuze;

    private Vector2 childspritesizes;

    public Transform end;
    /// <summary>
    /// Cleared by Move2, so the following Move call only sets it back and leaves the freshly placed
    /// layer where it is.
    /// </summary>
    public bool setPosition = true;



    // Use this for initialization
    void Start()
    {

        if (myType != BackgroundType.BG)
        {
            // The loop leaves end on the last child in hierarchy order; with no children, end
            // keeps its assigned value.
            foreach (Transform child in transform)
            {
                end = child;
            }
        }

        FindGameobject();


    }

    // Update is called once per frame
    void Update()
    {


        if (gameObject.name == "Moon")
        {

            // The moon goes to moonPos once its x is more than 20 units left of the camera.
            if (transform.position.x + 20 < Camera.main.transform.position.x)
            {
                Move2(moonPos.position);
            }
        }

        if (gameObject.name == "hills_1" || gameObject.name == "hills_2")
        {

            if (transform.position.x + 28 < Camera.main.transform.position.x)
            {

                if (gameObject.name == "hills_1")
                {

                    // Each layer of a pair jumps to the other's end marker, so the two leapfrog
                    // and the strip never runs out.
                    Move2(transform2.GetComponent<parralaxlayer>().end.transform.position);
                }
                else if (gameObject.name == "hills_2")
                {
                    Move2(transform1.GetComponent<parralaxlayer>().end.transform.position);

                }


            }
        }

        else if (gameObject.name == "bg" || gameObject.name == "bg2")
        {
            if (transform.position.x + 28.5f < Camera.main.transform.position.x)
            {

                if (gameObject.name == "bg")
                {

                    Move2(transform2.GetComponent<parralaxlayer>().end.transform.position);
                }
                else if (gameObject.name == "bg2")
                {
                    Move2(transform1.GetComponent<parralaxlayer>().end.transform.position);

                }


            }
        }

        else if (gameObject.name == "lowerborder" || gameObject.name == "lowerborder_1")
        {

            if (transform.position.x + 14.7f < Camera.main.transform.position.x)
            {

                if (gameObject.name == "lowerborder")
                {

                    Move2(transform2.GetComponent<parralaxlayer>().end.transform.position);
                }
                else if (gameObject.name == "lowerborder_1")
                {
                    Move2(transform1.GetComponent<parralaxlayer>().end.transform.position);

                }


            }
        }

        else if (gameObject.name == "upperborder" || gameObject.name == "upperborder_1")
        {

            if (transform.position.x + 14.7f < Camera.main.transform.position.x)
            {

                if (gameObject.name == "upperborder")
                {

                    Move2(transform2.GetComponent<parralaxlayer>().end.transform.position);
                }
                else if (gameObject.name == "upperborder_1")
                {
                    Move2(transform1.GetComponent<parralaxlayer>().end.transform.position);

                }


            }
        }
    }

    void FindGameobject()
    {
        // Moon and HILLS have no case here, so their transform1 and transform2 stay as assigned
        // beforehand.
        switch (myType)
        {
            case BackgroundType.BG:
                transform2 = GameObject.Find("bg2").transform;
                transform1 = GameObject.Find("bg").transform;
                break;
            case BackgroundType.LOWERBORDER:
                transform2 = GameObject.Find("lowerborder_1").transform;
                transform1 = GameObject.Find("lowerborder").transform;
                break;
            case BackgroundType.UPPERBORDER:
                transform2 = GameObject.Find("upperborder_1").transform;
                transform1 = GameObject.Find("upperborder").transform;
                break;
        }

    }

    public void Move(float deltaX, float deltaY)
    {
         

        if (setPosition)
        {
            Vector3 myPos = transform.localPosition;
            // Subtracting moves the layer against the delta, by the parallax factor's share of it.
            myPos.x -= deltaX * parallaxFactor;
            transform.localPosition = myPos;



            Vector3 myPos2 = transform.localPosition;
            myPos2.y -= deltaY * parallaxFactor;
            transform.localPosition = myPos2;

            
        }
        else
        {
            setPosition = true;
        }
    }

    public void Move2(Vector3 pos)
    {
            setPosition = false;
            Vector3 myPos = pos;

            myPos.x += xOffset;
            myPos.y = transform.position.y;
            myPos.z = transform.position.z;

            transform.position = myPos;
        
        
    }
}
