/*
 * Eases this object's x toward a point 4.5 units ahead of the object named Player using
 * SmoothDamp, keeping its own y and z. It does nothing before the start, while paused or after
 * game over. It also sets a 60 fps target at Start and toggles Time.timeScale between 0 and 1 on
 * the P key.
 */
using UnityEngine;

public class followtheplayer : MonoBehaviour {

	public Transform target;
	public float smoothTimex = 0.3f;
	public float smoothTimey = 0.3f;
	
	public bool startfollowing;
	private float xpos, ypos;
    private Transform thistransform;
    private bool isgameover;
    private Vector2 velocity;

	// Use this for initialization
	void Start () {
		target = GameObject.Find ("Player").transform;
		Application.targetFrameRate = 60;
        thistransform = transform;
    }

    // Update is called once per frame
    void Update()
    {

        if (GameManager.Instance.isGameOver || GameManager.Instance.isGamePause || !GameManager.Instance.isGameStarted)
        {
            return;
        }
        if (target != null)
        {
            if (Input.GetKeyDown(KeyCode.P))
            {
                // Update still runs at time scale 0, so the same key restores it.
                if (Time.timeScale == 0)
                {
                    Time.timeScale = 1;
                }
                else
                {
                    Time.timeScale = 0;
                }
            }

            // velocity carries SmoothDamp's running speed from frame to frame, so it has to stay
            // in a field.
            xpos = Mathf.SmoothDamp(thistransform.position.x, target.position.x + 4.5f, ref velocity.x, smoothTimex);

            ypos = transform.position.y;
            if (smoothTimex > 0)
            {

            }
            else if (smoothTimex != 0 && smoothTimey > 0)
            {
                smoothTimey = smoothTimey - 0.01f;
            }

            transform.position = new Vector3(xpos, ypos, transform.position.z);
        }
	}
}
