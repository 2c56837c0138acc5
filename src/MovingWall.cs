using UnityEngine;

public class MovingWall : MonoBehaviour
{
    float movingSpeed = .1f;
    /// <summary>
    /// 1 moves right and -1 moves left, at 0.1 units each frame.
    /// </summary>
    float movingWay = 1f;
    bool canTurn = true;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (movingWay == 1)
        {
            transform.position = new Vector3(this.transform.position.x + movingSpeed, transform.position.y, transform.position.z);
        }

        else
        {

            transform.position = new Vector3(this.transform.position.x - movingSpeed, transform.position.y, transform.position.z);

        }


    }

    public void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "wall")
        {
            canTurn = true;

        }
        
    }

    public void OnTriggerEnter(Collider other) {


        // A cleared canTurn blocks a second reversal while the wall is still inside the same wall
        // trigger; leaving a wall sets it again.
        if (other.gameObject.tag == "wall" && canTurn)
        {
            canTurn = false;

            if (movingWay == 1)
            {
                movingWay = -1f;
            }

            else
            {

                movingWay = 1f;

            }

        }

        
    }





}
