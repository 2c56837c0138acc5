using UnityEngine;

public class DestroyedWalls : MonoBehaviour
{
	public ControlCanvasValues controlCanvasValues;
	bool canCount = true;


    void Start()
    {
        controlCanvasValues = FindObjectOfType<ControlCanvasValues>();
        
    }

    /// <summary>
    /// Only the first ground contact counts one wall and removes this one after 3 seconds; earlier
    /// contacts with the ball or other walls are ignored.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (canCount)
        {
            if (other.gameObject.tag == "ground")
            {
                canCount = false;
                controlCanvasValues.minusOneWall();
                Destroy(gameObject, 3f);
            }    
        }
        
        
    }
}
