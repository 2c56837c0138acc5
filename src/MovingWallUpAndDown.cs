/*
 * Moves the object vertically by a fixed step each frame, reversing direction on trigger contact
 * with objects tagged wall or ground.
 */
using UnityEngine;

public class MovingWallUpAndDown : MonoBehaviour
{
    /// <summary>
    /// Applied per frame without Time.deltaTime, so real speed follows the frame rate: at 60 fps
    /// this is 6 units per second.
    /// </summary>
    float movingSpeed = .1f;
    float movingWay = 1f;
    bool canTurn = true;

    // Update is called once per frame
    void Update()
    {

        if (movingWay == 1)
        {
            transform.position = new Vector3(this.transform.position.x, transform.position.y + movingSpeed, transform.position.z);
        }

        else
        {

            transform.position = new Vector3(this.transform.position.x, transform.position.y - movingSpeed, transform.position.z);

        }


    }

    public void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "wall" || other.gameObject.tag == "ground")
        {

            // Leaving any wall or ground collider re-arms turning, even one that did not cause the
            // last flip.
            canTurn = true; 

        }
        
    }

    public void OnTriggerEnter(Collider other) {
        Debug.Log("wall time ");

        // Reverses on a wall or the ground. A cleared canTurn stops repeated flips until this object
        // leaves that collider.
        if (other.gameObject.tag == "wall" || other.gameObject.tag == "ground")
        {
            if (canTurn)
            {

                canTurn = false;
                if (movingWay == 1)
                {
                    movingWay = -1;
                }

                else
                {

                    movingWay = 1f;

                }

            }

        }

        
    }





}
