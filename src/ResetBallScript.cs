/*
 * Captures the ball's starting position, then resetBallPlace destroys every ball-tagged object and
 * spawns a fresh ballb prefab there.
 */
using UnityEngine;

public class ResetBallScript : MonoBehaviour
{
    public GameObject ball;
    public GameObject ballb;
    public float positionX, positionY, positionZ;
    MoveBall moveBall;
    void Start() {
        moveBall = FindObjectOfType<MoveBall>();
        // Captured once, so later movement of ball does not change the respawn point.
        positionX = ball.transform.position.x;
        positionY = ball.transform.position.y;
        positionZ = ball.transform.position.z;
    }
    
    public void resetBallPlace()
    {
        GameObject[] balls = GameObject.FindGameObjectsWithTag("ball");
        foreach (var child in balls)
        {
            Destroy(child);
        }
        moveBall.isDestoyable = true;
        Instantiate(ballb, new Vector3(positionX,  positionY,  positionZ), Quaternion.identity);
        moveBall.isDestoyable = false;

    }
}
