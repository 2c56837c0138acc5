using UnityEngine;

public class DestroyedWalls : MonoBehaviour
{
	public ControlCanvasValues controlCanvasValues;
	bool isTriggred = true;


    void Start()
    {
        controlCanvasValues = FindObjectOfType<ControlCanvasValues>();
        
    }

    /// <summary>
    /// Only the first trigger contact is checked; a ground contact counts one wall and removes this
    /// one after 3 seconds.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (isTriggred)
        {
            isTriggred = false;
            if (other.gameObject.tag == "ground")
            {
                controlCanvasValues.minusOneWall();
                Destroy(gameObject, 3f);
            }    
        }
        
        
    }
}
