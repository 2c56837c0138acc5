/*
 * Turns a touch swipe into a throw of the attached ball. While the ball is still, a touch start
 * records the screen position and time, and the release applies a force built from the swipe
 * vector and duration. After a throw, touch input is ignored until isBallStill becomes true again,
 * which isDestoyable forces on every frame it is set.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class MoveBall : MonoBehaviour
{
    public Vector2 startPosition;
    public Vector2 endPosition, dira;
    float touchTimeStart, touchTimeFinish, timeInterval; 
    Rigidbody rb;
    GameObject oldBall;

    private float throwForceInXandY = 1f;
    private float throwForceInZ = 10f;
    public bool ifBallMove;
    public ControlCanvasValues controlCanvasValues;
    public bool isDestoyable;
    public bool isBallStill = true;
    // Use this for initialization
    void Start()
    {
        controlCanvasValues = FindObjectOfType<ControlCanvasValues>();
        rb =  GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {

		if (isDestoyable)
		{
			isBallStill = true;
		}

		if (isBallStill)
        {
            
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    startPosition = Input.GetTouch(0).position;
                    touchTimeStart = Time.time;
                }
            }
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    endPosition = Input.GetTouch(0).position;
                    touchTimeFinish = Time.time;

                    timeInterval = touchTimeFinish - touchTimeStart;
                    // The force uses the negated start-minus-end vector, so the ball follows the
                    // swipe: a swipe from y 100 to y 300 gives dira.y -200 and an upward force of
                    // 200.
                    dira = startPosition - endPosition;
                    // With no balls left the ball stays put and minusOneBall opens the new chance panel.
                    if (controlCanvasValues.ballsleftint > 0)
                    {
                        rb.isKinematic = false;
                        // Forward force is 10 divided by the swipe duration; a 0.5 s swipe gives
                        // 20, and quicker swipes push harder.
                        rb.AddForce(-dira.x * throwForceInXandY, -dira.y * throwForceInXandY, throwForceInZ / timeInterval);
                        isBallStill = false;
                    }
                    // Runs on every release, including when no throw happened.
                    controlCanvasValues.minusOneBall();


                }

            }


        }

    }
}
